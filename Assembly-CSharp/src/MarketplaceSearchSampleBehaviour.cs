/*
 * Lets the user type a search term, which starts empty, and passes it to MarketplaceSearch.Show
 * when the button is pressed.
 */
using UnityEngine;
using TalriTro.Tasks;

public class MarketplaceSearchSampleBehaviour : MonoBehaviour {
	
	private string searchTerm = string.Empty;
	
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
		
		GUILayout.Label("Search term");
		// The field keeps the text between frames only because the TextField result is stored back
		// into it.
		searchTerm = GUILayout.TextField(searchTerm);
		
		if (GUILayout.Button("Open Marketplace search"))
		{
			MarketplaceSearch.Show(searchTerm);
		}
		
		GUILayout.EndArea();
	}
}
