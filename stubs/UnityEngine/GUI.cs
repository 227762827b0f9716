// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: immediate-mode GUI. Each OnGUI
// pass records what it draws; the player's click, typed text or toggle takes effect on the next pass.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
		public RectOffset padding = new RectOffset();
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle toggle = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static bool enabled = true;

		/// <summary>
		/// What the last pass drew, a line each, as the player prints it.
		/// </summary>
		internal static List<string> drawn = new List<string>();
		static List<string> drawing = new List<string>();
		internal static string click;
		internal static string toggle;
		internal static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		static int fields;

		internal static void Begin()
		{
			drawing = new List<string>();
			fields = 0;
		}

		internal static void End()
		{
			drawn = drawing;
			click = toggle = null;
			typed.Clear();
		}

		internal static void Draw(string line)
		{
			drawing.Add(line);
		}

		internal static int NextField()
		{
			return fields++;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void Space(float pixels)
		{
		}

		public static void Label(string text)
		{
			GUI.Draw("gui label: " + text);
		}

		/// <summary>
		/// True on the pass after the player clicks its label, unless drawn while GUI.enabled is off.
		/// </summary>
		public static bool Button(string text)
		{
			GUI.Draw("gui button: " + text + (GUI.enabled ? string.Empty : " (disabled)"));
			if (!GUI.enabled || GUI.click != text)
				return false;
			GUI.click = null;
			return true;
		}

		public static string TextField(string text)
		{
			int n = GUI.NextField();
			string typed;
			if (GUI.typed.TryGetValue(n, out typed))
				text = typed;
			GUI.Draw("gui field " + n + ": " + text);
			return text;
		}

		public static bool Toggle(bool value, string text)
		{
			if (GUI.enabled && GUI.toggle == text)
			{
				value = !value;
				GUI.toggle = null;
			}
			GUI.Draw("gui toggle " + (value ? "on" : "off") + ": " + text);
			return value;
		}
	}
}
