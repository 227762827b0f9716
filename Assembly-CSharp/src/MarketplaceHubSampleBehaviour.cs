/*
 * Draws a single button that calls MarketplaceHub.Show, inside a layout area inset 16 pixels on
 * each side of the screen.
 */
using UnityEngine;
using TalriTro.Tasks;

public class MarketplaceHubSampleBehaviour : MonoBehaviour {
	
	void OnGUI()
	{
		GUI.skin.button.fontSize = 28;
		GUI.skin.button.padding = new RectOffset(0, 0, 12, 12);
		float w = Screen.width - 32;
		float h = Screen.height - 32;
		GUILayout.BeginArea(new Rect(16, 16, w, h));
		GUI.enabled = true;
		
		if (GUILayout.Button("Open Marketplace hub"))
		{
			MarketplaceHub.Show();
		}
		
		GUILayout.EndArea();
	}
}
