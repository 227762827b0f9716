/*
 * Shows three editable fields for a link URI, title and message, prefilled with defaults. Pressing
 * the button passes the current values, in that order, to ShareLink.Show.
 */
using UnityEngine;
using TalriTro.Tasks;

public class ShareLinkSampleBehaviour : MonoBehaviour {
	
	private string linkUri = "http://www.sample-studio.example/";
	private string linkTitle = "Sample Studio";
	private string linkMessage = "Here is our website: ";

	void OnGUI ()
	{
		GUI.skin.label.fontSize = 24;
		GUI.skin.textField.fontSize = 24;
		GUI.skin.button.fontSize = 28;
		GUI.skin.button.padding = new RectOffset(0, 0, 12, 12);
		float w = Screen.width - 32;
		float h = Screen.height - 32;
		GUILayout.BeginArea(new Rect(16, 16, w, h));
		GUI.enabled = true;
		
		GUILayout.Label("Link URI:");
		// Each TextField result is written back to its field, so edits persist across OnGUI calls.
		// The values are sent only when the button is pressed.
		linkUri = GUILayout.TextField(linkUri);
		GUILayout.Label("Link title:");
		linkTitle = GUILayout.TextField(linkTitle);
		GUILayout.Label("Link message:");
		linkMessage = GUILayout.TextField(linkMessage);
		
		if (GUILayout.Button("Share link"))
		{
			ShareLink.Show(linkUri, linkTitle, linkMessage);
		}
		
		GUILayout.EndArea();
	}
}
