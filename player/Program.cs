// The player: does Unity's part for the game's scripts. It builds a scene, runs frames and takes one
// typed command a line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Phone.Store;
using TalriTro.IAP;
using TalriTro.Input;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Runner.Start(args.Length > 0 ? args[0] : "StartScene", args.Skip(1).ToArray());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Runner.Command(line);
	}
}

public static class Runner
{
	static bool keyboardOpen;

	/// <summary>
	/// As the phone app that hosts the game, the player opens TalriTro's two windows: the keyboard
	/// prints what it asks and waits for `type`; a purchase asks the phone's store and hands its
	/// answer back.
	/// </summary>
	static Runner()
	{
		Keyboard.RequestWindow += (sender, e) =>
		{
			keyboardOpen = true;
			Engine.Print("keyboard: " + e.Title + " | " + e.Description + " | " + e.DefaultText + (e.HideInput ? " | password" : string.Empty));
		};
		IAPManager.RequestWindow += (sender, e) =>
		{
			string message;
			bool paid = PhoneStore.RequestPurchase(e.Item.ProductID, out message);
			IAPManager.CompletePurchase(paid, e.Item, message);
		};
	}

	/// <summary>
	/// Loads the scene in a fresh engine, runs it until it settles and prints the screen. Each
	/// "Field=value" setting is given to the DataManager prefab's field of that name, as its
	/// Inspector would.
	/// </summary>
	public static void Start(string scene, params string[] settings)
	{
		Engine.Reset();
		Scenes.DataManagerValues.Clear();
		foreach (string setting in settings)
		{
			string[] pair = setting.Split(new[] { '=' }, 2);
			FieldInfo field = typeof(DataManager).GetField(pair[0]);
			if (field != null && pair.Length == 2)
				Scenes.DataManagerValues[field] = Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture);
			else
				Engine.Print("error: DataManager has no field " + pair[0]);
		}
		Engine.levels = new List<string>(Scenes.Levels);
		Engine.buildLevel = Scenes.Build;
		Engine.Load(scene);
		Settle();
		PrintScreen();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "press": Press(argument); break;
			case "click": GUI.click = argument; break;
			case "field":
				string[] field = argument.Split(new[] { ' ' }, 2);
				GUI.typed[int.Parse(field[0])] = field.Length > 1 ? field[1] : string.Empty;
				break;
			case "toggle": GUI.toggle = argument; break;
			case "type":
				if (!keyboardOpen)
				{
					Engine.Print("error: no keyboard is open");
					return;
				}
				keyboardOpen = false;
				Keyboard.CloseKeyboard(argument);
				break;
			case "key":
				Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), argument));
				Frames(1);
				Input.keysUp.Add((KeyCode)Enum.Parse(typeof(KeyCode), argument));
				break;
			case "drag":
				string[] ends = argument.Split(' ');
				Drag(Place(ends[0], true), Place(ends[1], false));
				break;
			case "scribble": Scribble(GameObject.Find(argument)); break;
			case "tap": Tap(Place(argument, false)); break;
			case "wait": Frames((int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Engine.frameStep)); break;
			default: Engine.Print("error: unknown command " + words[0]); return;
		}
		Settle();
		PrintScreen();
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	/// <summary>
	/// Runs frames until a frame neither starts a script nor loads a level.
	/// </summary>
	static void Settle()
	{
		for (int i = 0; i < 20 && !Engine.quit && Engine.Frame(); i++)
		{
		}
	}

	/// <summary>
	/// A 2D Toolkit button with that message sends it to its target, if one is on the screen; with no
	/// such button, the message goes to the scene object whose script has that method.
	/// </summary>
	static void Press(string message)
	{
		List<tk2dButton> buttons = Engine.Live().SelectMany(go => go.components.OfType<tk2dButton>())
			.Where(b => b.messageName == message).ToList();
		tk2dButton shown = buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy);
		if (shown != null)
			shown.Press();
		else if (buttons.Count > 0)
			Engine.Print("error: the " + message + " button is not on the screen");
		else
		{
			GameObject receiver = Engine.Live().FirstOrDefault(go => go.activeInHierarchy
				&& go.components.OfType<MonoBehaviour>().Any(b => Engine.FindMethod(b.GetType(), message) != null));
			if (receiver != null)
				receiver.SendMessage(message);
			else
				Engine.Print("error: nothing receives " + message);
		}
	}

	/// <summary>
	/// An object's name, else the text that an object (or its child) shows (for a pick, an object with
	/// a collider), else x,y in world units.
	/// </summary>
	static Vector3 Place(string place, bool pick)
	{
		List<GameObject> live = Engine.Live().Where(go => go.activeInHierarchy).ToList();
		GameObject found = live.FirstOrDefault(go => go.name == place)
			?? live.FirstOrDefault(go => (!pick || go.GetComponent<Collider>() != null)
				&& go.GetComponentsInChildren<tk2dTextMesh>().Any(t => t.shownText == place));
		if (found != null)
			return found.transform.position;
		string[] xy = place.Split(',');
		return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
	}

	static void Pointer(Vector3 world, bool held)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		screen.z = 0f;
		Input.pressed = held && !Input.held;
		Input.released = !held && Input.held;
		Input.pointerMove = Input.held ? screen - Input.pointer : Vector3.zero;
		Input.held = held;
		Input.pointer = screen;
		Engine.Frame();
	}

	/// <summary>
	/// Pointer down on from, moved to to over ten frames, then up.
	/// </summary>
	static void Drag(Vector3 from, Vector3 to)
	{
		for (int i = 0; i <= 10; i++)
			Pointer(from + (to - from) * (i / 10f), true);
		Pointer(to, false);
	}

	/// <summary>
	/// Holds the pointer down while it sweeps across the object's collider box (else its sprite's), a
	/// point each frame, 0.3 units apart, then lets go.
	/// </summary>
	static void Scribble(GameObject target)
	{
		Bounds box;
		Collider collider = target.GetComponent<Collider>();
		if (collider == null || !collider.Box(out box))
		{
			Bounds sprite = target.GetComponent<tk2dSprite>().GetBounds();
			box = new Bounds(sprite.center + target.transform.position, sprite.size);
		}
		Vector3 last = box.min;
		for (float y = box.min.y; y <= box.max.y + 0.001f; y += 0.3f)
		{
			for (float x = box.min.x; x <= box.max.x + 0.001f; x += 0.3f)
				Pointer(last = new Vector3(x, y, 0f), true);
		}
		Pointer(last, false);
	}

	static void Tap(Vector3 world)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.touchList = new[] { new Touch { position = screen, phase = phase } };
			Engine.Frame();
		}
	}

	/// <summary>
	/// The loaded level, each shown text mesh, then what the last GUI pass drew.
	/// </summary>
	static void PrintScreen()
	{
		if (Engine.quit)
			return;
		Engine.Print("[" + Application.loadedLevelName + "]");
		foreach (GameObject go in Engine.Live().Where(go => go.activeInHierarchy))
		{
			foreach (tk2dTextMesh text in go.components.OfType<tk2dTextMesh>().Where(t => t.shownText.Length > 0))
				Engine.Print(go.name + ": " + text.shownText.Replace("\n", "\\n") + (text.shownColor.a == 0f ? " (hidden)" : string.Empty));
		}
		foreach (string line in GUI.drawn)
			Engine.Print(line);
	}
}
