/*
 * Shows an editable status text with a default value and passes the current text to
 * ShareStatus.Show when the button is pressed.
 */
using UnityEngine;
using TalriTro.Tasks;

public class ShareStatusSampleBehaviour : MonoBehaviour {
	
	private string statusText = "I'm trying TalriTro plugin for Unity!";
	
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
		
		GUILayout.Label("Status text:");
		// Storing the returned string keeps the user's edits; drawing without the assignment would
		// show the default text on every call.
		statusText = GUILayout.TextField(statusText);
		
		if (GUILayout.Button("Share status"))
		{
			ShareStatus.Show(statusText);
		}
		
		GUILayout.EndArea();
	}
}
