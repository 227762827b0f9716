/// <summary>
/// Values handed from one scene to the next.
/// </summary>
public static class GlobalVariables {
	
	/// <summary>
	/// The sample behaviour that SampleSceneScriptSelector adds, chosen in the main menu.
	/// </summary>
	public static string SampleSceneBehaviourName;
}
