// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the frame loop and the scene
// loader that the player drives, and the static services the scripts call (Application, Time, Debug,
// PlayerPrefs, Screen, Input).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The player's handle on the engine: the scene list and builder, one frame at a time, the scene's
	/// objects and the printed events.
	/// </summary>
	internal static class Engine
	{
		internal const float frameStep = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<string> levels = new List<string>();
		internal static Action<string> buildLevel = delegate { };
		internal static string loadedLevelName = string.Empty;
		internal static string pendingLevel;
		internal static bool quit;
		internal static float time;
		internal static int frameCount;
		internal static void Print(string line)
		{
			Console.WriteLine(line);
		}

		internal static IEnumerable<GameObject> Live()
		{
			return scene.Where(go => !go.destroyed && !go.prefab).ToList();
		}

		/// <summary>
		/// A fresh run: no objects, no saved values, time at 0.
		/// </summary>
		internal static void Reset()
		{
			foreach (GameObject go in scene)
				go.destroyed = true;
			scene.Clear();
			toDestroy.Clear();
			coroutines.Clear();
			PlayerPrefs.values.Clear();
			Input.Clear();
			GUI.enabled = true;
			pendingLevel = null;
			quit = false;
			time = 0;
			frameCount = 0;
		}

		/// <summary>
		/// Objects not kept by DontDestroyOnLoad go, then the builder makes the level.
		/// </summary>
		internal static void Load(string level)
		{
			pendingLevel = null;
			foreach (GameObject go in scene.ToList())
			{
				if (!go.destroyed && !Root(go).kept)
					Remove(go);
			}
			if (!levels.Contains(level))
				levels.Add(level);
			loadedLevelName = level;
			buildLevel(level);
		}

		static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList())
				Remove(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				if (!go.prefab)
					Invoke(c, "OnDestroy");
				c.destroyed = true;
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			scene.Remove(go);
		}

		internal static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform child in go.transform.children)
				MakePrefab(child.gameObject);
		}

		internal static void Wake(Component component)
		{
			if (!component.gameObject.prefab)
				Invoke(component, "Awake");
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled && !b.destroyed).ToList();
		}

		/// <summary>
		/// One frame: Start for the new behaviours, Update, coroutines, one OnGUI pass, then the
		/// destroys and a level load that were asked for. True when it started or loaded anything.
		/// </summary>
		internal static bool Frame()
		{
			bool busy = false;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				busy = true;
				object routine = Invoke(b, "Start");
				if (routine is System.Collections.IEnumerator)
					b.StartCoroutine((System.Collections.IEnumerator)routine);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Invoke(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			GUI.Begin();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Invoke(b, "OnGUI");
			GUI.End();
			foreach (Object o in toDestroy.ToList())
			{
				GameObject go = o as GameObject;
				if (go != null)
					Remove(go);
				else if (o is Component)
				{
					((Component)o).gameObject.components.Remove((Component)o);
					o.destroyed = true;
				}
			}
			toDestroy.Clear();
			Input.EndFrame();
			time += frameStep;
			frameCount++;
			if (pendingLevel != null)
			{
				Load(pendingLevel);
				busy = true;
			}
			return busy;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, Type.EmptyTypes, null);
				if (method != null)
					return method;
			}
			return null;
		}

		static object Invoke(Component target, string name)
		{
			MethodInfo method = FindMethod(target.GetType(), name);
			object result = null;
			if (method != null)
				Call(target, () => { result = method.Invoke(target, null); return true; });
			return result;
		}

		/// <summary>
		/// A script's exception is printed as an error, and the frame goes on, as in Unity.
		/// </summary>
		internal static bool Call(Component target, Func<bool> action)
		{
			try
			{
				return action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Print("error: " + e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + ")");
				return false;
			}
		}

		/// <summary>
		/// Calls the method of that name, with no arguments, on each script of the object.
		/// </summary>
		internal static bool Deliver(GameObject go, string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = FindMethod(b.GetType(), methodName);
				if (method != null)
				{
					received = true;
					Call(b, () => { method.Invoke(b, null); return true; });
				}
			}
			return received;
		}

		/// <summary>
		/// The fields that Instantiate copies: those of the component's own classes, not the engine's.
		/// </summary>
		internal static IEnumerable<FieldInfo> CopiedFields(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return field;
			}
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static int loadedLevel
		{
			get { return Engine.levels.IndexOf(Engine.loadedLevelName); }
		}

		public static string loadedLevelName
		{
			get { return Engine.loadedLevelName; }
		}

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = Engine.levels[index];
		}

		public static void OpenURL(string url)
		{
			Engine.Print("url: " + url);
		}

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return Engine.frameStep; }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log: " + message);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key)
		{
			return Get(key, string.Empty);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public enum KeyCode
	{
		Escape = 27,
		R = 114
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>
	/// Set by the player each frame.
	/// </summary>
	public static class Input
	{
		internal static Vector3 pointer;
		internal static Vector3 pointerMove;
		internal static bool held, pressed, released;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];

		internal static void Clear()
		{
			held = false;
			EndFrame();
		}

		internal static void EndFrame()
		{
			pressed = released = false;
			pointerMove = Vector3.zero;
			keysDown.Clear();
			keysUp.Clear();
			touchList = new Touch[0];
		}

		public static Vector3 mousePosition
		{
			get { return pointer; }
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && released;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		/// <summary>
		/// "Mouse X" and "Mouse Y": the pointer's move this frame, in pixels, times 0.1, the sensitivity
		/// that Unity's default input settings give both axes.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return (axisName == "Mouse X" ? pointerMove.x : axisName == "Mouse Y" ? pointerMove.y : 0f) * 0.1f;
		}

		public static Touch[] touches
		{
			get { return touchList; }
		}

		public static int touchCount
		{
			get { return touchList.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touchList[index];
		}
	}
}
