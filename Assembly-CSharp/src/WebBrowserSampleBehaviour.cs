/*
 * Shows an editable website URI with a default value and passes the current text to
 * WebBrowser.Show when the button is pressed.
 */
using UnityEngine;
using TalriTro.Tasks;

public class WebBrowserSampleBehaviour : MonoBehaviour {
	
	private string linkUri = "http://www.sample-studio.example/";
	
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
		
		GUILayout.Label("Website URI:");
		// The URI is passed on exactly as typed.
		linkUri = GUILayout.TextField(linkUri);
		
		if (GUILayout.Button("Open web browser"))
		{
			WebBrowser.Show(linkUri);
		}
		
		GUILayout.EndArea();
	}
}
