using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the player in this process: starts a scene, then commands, and gives back what it printed.
/// </summary>
class Play
{
	public string Screen;

	public Play(string scene, params string[] settings)
	{
		Screen = Capture(() => Runner.Start(scene, settings));
	}

	public string Do(params string[] commands)
	{
		return Screen = Capture(() => { foreach (string command in commands) Runner.Command(command); });
	}

	static string Capture(Action action)
	{
		TextWriter original = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return writer.ToString();
	}

	/// <summary>
	/// The last printed screen.
	/// </summary>
	public string Last
	{
		get { return Screen.Substring(Screen.LastIndexOf("\n[", StringComparison.Ordinal) + 1); }
	}

	/// <summary>
	/// What the object of that name shows on the last screen, or null.
	/// </summary>
	public string Shown(string name)
	{
		string line = Last.Split('\n').FirstOrDefault(l => l.StartsWith(name + ": ", StringComparison.Ordinal));
		return line == null ? null : line.Substring(name.Length + 2).TrimEnd('\r');
	}

	/// <summary>
	/// The components of that type on the scene's active objects.
	/// </summary>
	public static T[] All<T>() where T : Component
	{
		return Engine.Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
	}

	public static EN English
	{
		get { return GameObject.FindGameObjectWithTag("DataManager").GetComponent<EN>(); }
	}
}
