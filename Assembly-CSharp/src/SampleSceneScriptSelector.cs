/*
 * Attaches the component named in GlobalVariables at Start, and reloads MainMenu when Escape is
 * pressed.
 */
using UnityEngine;

public class SampleSceneScriptSelector : MonoBehaviour {
	
	void Start()
	{
		gameObject.AddComponent(GlobalVariables.SampleSceneBehaviourName);
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
