/*
 * Shows an editable application ID, prefilled from IAPManager.ApplicationID, and passes it to
 * MarketplaceDetail.Show when the button is pressed.
 */
using UnityEngine;
using TalriTro.IAP;
using TalriTro.Tasks;

public class MarketplaceDetailSampleBehaviour : MonoBehaviour {
	
	private string appID = IAPManager.ApplicationID.ToString();
	
	void OnGUI()
	{

		GUI.skin.label.fontSize = 24;
		GUI.skin.textField.fontSize = 24;
		GUI.skin.button.fontSize = 28;
		GUI.skin.button.padding = new RectOffset(0, 0, 12, 12);
		float w = Screen.width - 32;
		float h = Screen.height - 32;
		GUILayout.BeginArea(new Rect(16, 16, w, h));
		GUI.enabled = true;
		
		GUILayout.Label("Application ID");
		// Assigning the TextField result back keeps the typed edits between OnGUI calls.
		appID = GUILayout.TextField(appID);
		
		if (GUILayout.Button("Open Marketplace application detail"))
		{
			MarketplaceDetail.Show(appID);
		}
		
		GUILayout.EndArea();
	}
}
