/*
 * Draws an immediate-mode menu of sample buttons. Pressing one stores a behaviour name in
 * GlobalVariables and loads the shared sample scene, where SampleSceneScriptSelector attaches that
 * component. OnGUI can run several times per frame for layout and input, so the skin sizes and the
 * area are reapplied on every call.
 */
using UnityEngine;

public class MainMenuBehaviour : MonoBehaviour {
	
	void OnGUI()
	{
		int verticalSpacing;
		// A screen exactly 800 pixels tall gets smaller fonts, 12-pixel margins and 10-pixel gaps;
		// every other height uses the larger set. On a 480×800 screen the area is Rect(12, 12,
		// 456, 776).
		if (Screen.height == 800)
		{
			GUI.skin.label.fontSize = 18;
			GUI.skin.toggle.fontSize = 16;
			GUI.skin.button.fontSize = 22;
			GUI.skin.button.padding = new RectOffset(0, 0, 6, 6);
			float w = Screen.width - 24;
			float h = Screen.height - 24;
			GUILayout.BeginArea(new Rect(12, 12, w, h));
			verticalSpacing = 10;
		}
		else
		{
			GUI.skin.label.fontSize = 24;
			GUI.skin.toggle.fontSize = 22;
			GUI.skin.button.fontSize = 28;
			GUI.skin.button.padding = new RectOffset(0, 0, 12, 12);
			float w = Screen.width - 32;
			float h = Screen.height - 32;
			GUILayout.BeginArea(new Rect(16, 16, w, h));
			verticalSpacing = 20;
		}
		
		GUI.enabled = true;
		GUILayout.Label("Select the sample you want to test:");
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("In app purchases"))
		{
			LoadSample("IAPSample");
		}
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("Keyboard"))
		{
			LoadSample("KeyboardSample");
		}
		GUILayout.Space(verticalSpacing);
				
		if (GUILayout.Button("Email compose task"))
		{
			LoadSample("EmailComposeSample");
		}
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("Marketplace detail task"))
		{
			LoadSample("MarketplaceDetailSample");
		}
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("Marketplace hub task"))
		{
			LoadSample("MarketplaceHubSample");
		}
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("Marketplace review task"))
		{
			LoadSample("MarketplaceReviewSample");
		}
		GUILayout.Space(verticalSpacing);	
		
		if (GUILayout.Button("Marketplace search task"))
		{
			LoadSample("MarketplaceSearchSample");
		}
		GUILayout.Space(verticalSpacing);	
		
		if (GUILayout.Button("Share link task"))
		{
			LoadSample("ShareLinkSample");
		}
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("Share status task"))
		{
			LoadSample("ShareStatusSample");
		}
		GUILayout.Space(verticalSpacing);
		
		if (GUILayout.Button("Web browser task"))
		{
			LoadSample("WebBrowserSample");
		}
		GUILayout.Space(verticalSpacing);
		
		// Closes the area opened in either branch; BeginArea and EndArea must stay paired.
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// The built name must match a component class exactly; for example, "ShareLinkSample" becomes
	/// "ShareLinkSampleBehaviour". The global is set before loading because the next scene reads it
	/// in Start.
	/// </summary>
	private void LoadSample(string sampleName)
	{
		GlobalVariables.SampleSceneBehaviourName = sampleName + "Behaviour";
		Application.LoadLevel("SampleScene");
	}
}
