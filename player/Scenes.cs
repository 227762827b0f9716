// The player's scene list: each builder makes only the objects that its scene's scripts look up (by
// field, name or tag) and sets what the scene file's Inspector values would. No game logic lives here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runner puts Levels into Engine.levels and Build into Engine.buildLevel, so Engine.Load calls
/// Build once the old level's objects not kept by DontDestroyOnLoad are gone.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The build order that Application.loadedLevel counts in.
	/// </summary>
	public static readonly string[] Levels = new[] { "StartScene", "MainMenu", "SampleScene", "MathSelectDifficulty",
		"MathSelectNumber", "MathGame", "MathStatistic", "MathThreeSelectNumber", "MathThreeGame", "SelectLevel" }
		.Concat(Enumerable.Range(1, 20).Select(i => "Level" + i)).ToArray();

	/// <summary>
	/// The DataManager prefab's Inspector values that the player was started with.
	/// </summary>
	public static readonly Dictionary<FieldInfo, object> DataManagerValues = new Dictionary<FieldInfo, object>();

	/// <summary>
	/// Every level starts with this camera, tagged MainCamera, at z -10 with orthographic size 10;
	/// Runner's pointer commands turn world points into screen points through Camera.main.
	/// </summary>
	public static void Build(string level)
	{
		GameObject camera = Make("Main Camera", new Vector3(0f, 0f, -10f));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 10f;
		switch (level)
		{
			case "StartScene":
				break;
			case "MainMenu":
				// With the script on the camera, Runner's press falls back to the camera for the
				// script's methods, and Script hands it a DataManager prefab if it has that field.
				Script<MainMenuBehaviour>(camera);
				break;
			case "SampleScene":
				Script<SampleSceneScriptSelector>(camera);
				break;
			case "MathSelectDifficulty":
				Backdrop();
				Script<MathSelectDifficulty>(camera);
				break;
			case "MathSelectNumber":
				Backdrop();
				PanelBuy();
				Script<MathSelect>(camera);
				break;
			case "MathGame":
				MathGame(camera);
				break;
			case "MathStatistic":
				Backdrop();
				GameObject bar = Prefab("StatisticBar");
				bar.tag = "StatisticBar";
				bar.AddComponent<tk2dSprite>().SetSprite(new tk2dSpriteDefinition(new Bounds(new Vector3(0f, 1f, 0f), new Vector3(0.9f, 2f, 0f))));
				// labelX, under the bar, is made before labelY to match StatisticBar, which writes
				// textX to labels[0] and textY to labels[1]; labelY stays at zero because
				// StatisticBar moves it above the bar.
				Label("labelX", new Vector3(0f, -0.5f, -0.1f), bar);
				Label("labelY", Vector3.zero, bar);
				bar.AddComponent<StatisticBar>();
				Script<MathStatistic>(camera).StatisticBarPrefab = bar;
				break;
			case "MathThreeSelectNumber":
				Backdrop();
				PanelBuy();
				Script<MathThreeSelectNumber>(camera);
				break;
			case "MathThreeGame":
				MathThreeGame(camera);
				break;
			case "SelectLevel":
				GameObject strip = Make("LevelStrip", Vector3.zero);
				strip.tag = "MoveTag";
				// Centred 28 right of the origin, 120 wide and 6 high, the collider covers x -32
				// to 88 and y -3 to 3.
				BoxCollider box = strip.AddComponent<BoxCollider>();
				box.center = new Vector3(28f, 0f, 0f);
				box.size = new Vector3(120f, 6f, 1f);
				Script<MoveObject>(strip);
				break;
			default:
				// The check is against the fixed Levels array, not Engine.levels, to which
				// Engine.Load adds any name; so only Level1 to Level20 reach Paint, and Level21
				// falls through to OneObject.
				if (level.StartsWith("Level") && Levels.Contains(level))
					Paint(camera);
				else
					OneObject(level);
				break;
		}
	}

	/// <summary>
	/// Any other script of the game: one object named after it, carrying it, a BoxCollider and a
	/// text mesh that shows its name.
	/// </summary>
	static void OneObject(string script)
	{
		// Assembly.GetType needs the full type name, so a script inside a namespace is found only
		// by its qualified name.
		Type type = typeof(DataManager).Assembly.GetType(script);
		if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
		{
			Engine.Print("error: no scene or script named " + script);
			return;
		}
		GameObject go = Make(script, Vector3.zero);
		// The collider and the text mesh showing the script's name let Runner's commands find the
		// object by its text and let a drag pick it.
		go.AddComponent<BoxCollider>();
		Shows(go.AddComponent<tk2dTextMesh>(), script);
		go.AddComponent(script);
	}

	static void MathGame(GameObject camera)
	{
		Backdrop();
		// The number tile is a prefab template tagged ExampleButton, on layer 8, with a 2 by 2
		// collider, a tk2dButton and a labelNumber child.
		GameObject tile = Prefab("ButtonNumber");
		tile.tag = "ExampleButton";
		tile.layer = 8;
		tile.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
		tile.AddComponent<tk2dButton>();
		Label("labelNumber", Vector3.zero, tile);
		Script<MathGame>(camera, game =>
		{
			game.ButtonNumberPrefab = tile;
			game.EffectGoodFill = new[] { Effect("EffectGoodFill") };
			// Both buttons send their messages to the camera, which carries MathGame.
			game.ButtonNextExampleObject = Button("ButtonNextExample", "ButtonNextExample", new Vector3(10f, -2f, 0f), camera);
			game.labelButton = game.labelButtonNextExample = Label("labelButtonNextExample", Vector3.zero, game.ButtonNextExampleObject);
			game.ButtonOKExampleObject = Button("ButtonExampleOK", "ButtonExampleOK", new Vector3(10f, 1f, 0f), camera);
			game.labelButtonOK = Label("labelButtonOK", Vector3.zero, game.ButtonOKExampleObject);
			// objA, objB and objC sit at x -6, 0 and 6 on y 2, each with its label as a child.
			game.objA = Slot("objA", new Vector3(-6f, 2f, 0f));
			game.labelA = Label("labelA", Vector3.zero, game.objA);
			game.labelOperation = Label("labelOperation", new Vector3(-3f, 2f, 0f));
			game.objB = Slot("objB", new Vector3(0f, 2f, 0f));
			game.labelB = Label("labelB", Vector3.zero, game.objB);
			game.objC = Slot("objC", new Vector3(6f, 2f, 0f));
			game.labelC = Label("labelC", Vector3.zero, game.objC);
		});
	}

	static void MathThreeGame(GameObject camera)
	{
		Backdrop();
		Script<MathThreeGame>(camera, game =>
		{
			game.btnNumber1 = Tile("btnNumber1", new Vector3(-6f, -6f, 0f), string.Empty);
			game.btnNumber2 = Tile("btnNumber2", new Vector3(-3f, -6f, 0f), string.Empty);
			game.btnNumber3 = Tile("btnNumber3", new Vector3(0f, -6f, 0f), string.Empty);
			game.btnOperationSub = Tile("btnOperationSub", new Vector3(4f, -6f, 0f), "-");
			game.btnOperationAdd = Tile("btnOperationAdd", new Vector3(7f, -6f, 0f), "+");
			// labelNumber reads each tile's one text mesh, so it must come after the three Tile
			// calls.
			game.labelNumber = new[] { game.btnNumber1, game.btnNumber2, game.btnNumber3 }.Select(t => t.GetComponentInChildren<tk2dTextMesh>()).ToArray();
			game.objA = Make("objA", new Vector3(-9f, 2f, 0f));
			game.objOperation = Make("objOperation", new Vector3(-6f, 2f, 0f));
			game.objB = Make("objB", new Vector3(-3f, 2f, 0f));
			game.objC = Make("objC", new Vector3(3f, 2f, 0f));
			// The four labels stand at x 9 and y 6, 5, 4 and 3, since the y is 7 - i for i from 1
			// to 4.
			game.labelExample = Enumerable.Range(1, 4).Select(i => Label("labelExample" + i, new Vector3(9f, 7f - i, 0f))).ToArray();
			game.buttonNextExample = Button("ButtonNextExample", "ButtonNextExample", new Vector3(10f, -2f, 0f), camera);
			game.labelButtonNext = game.labelButtonNextExample = Label("labelButtonNextExample", Vector3.zero, game.buttonNextExample);
			game.buttonOKExample = Button("ButtonExampleOK", "ButtonExampleOK", new Vector3(10f, -4f, 0f), camera);
			game.labelButtonOK = Label("labelButtonOK", Vector3.zero, game.buttonOKExample);
		});
	}

	/// <summary>
	/// A colour-by-number level. The art is missing: each region Element1 to Element8 is a sprite at
	/// the level's origin whose blank placeholder has its own box in the picture, a 4 by 2 grid.
	/// </summary>
	static void Paint(GameObject camera)
	{
		Backdrop();
		// The Engine object carries Paint and is the target of ButtonRubber and ButtonBack.
		GameObject engine = Make("Engine", Vector3.zero);
		engine.tag = "Engine";
		Make("LogoSmall", Vector3.zero);
		GameObject rubber = Button("ButtonRubber", "ButtonRubber", new Vector3(13f, -8.5f, -1f), engine);
		rubber.tag = "ButtonsCollider";
		rubber.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 1f);
		foreach (string tag in new[] { "BrushX1", "BrushX2", "BrushX4" })
			Sprite(tag, new Vector3(13f, 5f, -1f)).tag = tag;
		GameObject level = Prefab("Level");
		level.AddComponent<tk2dSprite>().SetSprite(new tk2dSpriteDefinition(new Bounds(Vector3.zero, new Vector3(16f, 8f, 0f))));
		level.AddComponent<LevelData>();
		// Element i+1's box is centred at x -6 + 4 * (i % 4), at y 2 for i below 4 and -2
		// otherwise. For example, Element6 (i = 5) sits at (-2, -2). Centres 4 apart with 3.6-wide
		// boxes leave 0.4 between neighbours.
		for (int i = 0; i < 8; i++)
		{
			GameObject element = Make("Element" + (i + 1), Vector3.zero, level);
			element.AddComponent<tk2dSprite>().SetSprite(new tk2dSpriteDefinition(
				new Bounds(new Vector3(-6f + 4f * (i % 4), i < 4 ? 2f : -2f, 0f), new Vector3(3.6f, 3.6f, 0f))));
			element.AddComponent<ElementData>();
		}
		GameObject label = Prefab("Label");
		Label("labelExample", Vector3.zero, label);
		Script<Paint>(engine, paint =>
		{
			paint.LevelPrefab = level;
			paint.LabelPrefab = label;
			paint.CColorPicturePrefab = Prefab("CColorPicture");
			paint.CColorPicturePrefab.AddComponent<CColorPicture>();
			paint.CPictureObjectPrefab = Prefab("CPictureObject");
			paint.CPictureObjectPrefab.AddComponent<CPictureObject>();
			paint.BrushX = new[] { "BrushTexture1", "BrushTexture2", "BrushTexture4" }.Select(name =>
			{
				GameObject brush = Prefab(name);
				brush.tag = "BrushTexture";
				brush.AddComponent<tk2dSprite>();
				return brush;
			}).ToArray();
			paint.EffectGoodFill = new[] { Effect("EffectGoodFill") };
			paint.EffectBadFill = Effect("EffectBadFill");
			paint.EffectSelectColor = Effect("EffectSelectColor");
			paint.EffectStars = Effect("EffectStars");
			paint.buttonSpriteColors = new tk2dSprite[7];
			paint.labelSpriteColors = new tk2dTextMesh[7];
			// Colour button i+1 stands at x -12 + 3i, from -12 to 6, and index i of both arrays
			// holds that button and its label.
			for (int i = 0; i < 7; i++)
			{
				tk2dSprite button = Sprite("buttonSetColor" + (i + 1), new Vector3(-12f + 3f * i, -8.5f, -1f));
				button.tag = "ButtonsCollider";
				button.gameObject.AddComponent<BoxCollider>().size = new Vector3(2.5f, 1.5f, 1f);
				paint.buttonSpriteColors[i] = button;
				paint.labelSpriteColors[i] = Label("labelSpriteColor" + (i + 1), Vector3.zero, button.gameObject);
			}
			GameObject back = Button("ButtonBack", "ButtonExit", new Vector3(-13.5f, 8.7f, -1f), engine);
			paint.labelButtonBack = Label("labelButtonBack", Vector3.zero, back);
			paint.obgLabelsInfo = Sprite("LabelsInfo", new Vector3(0f, 0f, -5f)).gameObject;
			GameObject panel = paint.obgLabelsInfo;
			paint.labelLabelAll = Label("labelLabelAll", new Vector3(-3f, 3f, 0f), panel);
			paint.labelAll = Label("labelAll", new Vector3(3f, 3f, 0f), panel);
			paint.labelLabelGood = Label("labelLabelGood", new Vector3(-3f, 2f, 0f), panel);
			paint.labelGood = Label("labelGood", new Vector3(3f, 2f, 0f), panel);
			paint.labelLabelError = Label("labelLabelError", new Vector3(-3f, 1f, 0f), panel);
			paint.labelBad = Label("labelBad", new Vector3(3f, 1f, 0f), panel);
			paint.labelButtonContinue = PanelButton("BTN_CLOSE", "ButtonClose", "labelButtonContinue", -4f, panel);
			paint.labelButtonNext = PanelButton("BTN_NEXT", "ButtonNextLevel", "labelButtonNext", 0f, panel);
			paint.labelButtonExit = PanelButton("BTN_EXIT", "ButtonExit", "labelButtonExit", 4f, panel);
		});
	}

	static tk2dTextMesh PanelButton(string tag, string message, string label, float x, GameObject panel)
	{
		// The button is made with no target, then parented to the panel; its tag is the same as
		// its name.
		GameObject button = Button(tag, message, new Vector3(x, -2f, 0f), null);
		button.transform.parent = panel.transform;
		button.tag = tag;
		return Label(label, Vector3.zero, button);
	}

	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// localPosition is set after parenting, so position is relative to the parent if there is
		// one, and in world units otherwise.
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// An object kept out of the scene, for Instantiate.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		// The prefab flag keeps the object out of Engine.Live: Awake and Start never run on it,
		// and neither PrintScreen nor Runner's commands see it.
		Engine.MakePrefab(go);
		return go;
	}

	static tk2dTextMesh Label(string name, Vector3 position, GameObject parent = null)
	{
		return Make(name, position, parent).AddComponent<tk2dTextMesh>();
	}

	/// <summary>
	/// The text a scene file gives a text mesh, built as the scene loads.
	/// </summary>
	static tk2dTextMesh Shows(tk2dTextMesh label, string text)
	{
		label.text = text;
		label.Commit();
		return label;
	}

	static tk2dSprite Sprite(string name, Vector3 position)
	{
		return Make(name, position).AddComponent<tk2dSprite>();
	}

	static GameObject Button(string name, string message, Vector3 position, GameObject target)
	{
		GameObject go = Make(name, position);
		tk2dButton button = go.AddComponent<tk2dButton>();
		// Runner's press command finds buttons by this message name, not by the object's name.
		button.messageName = message;
		button.targetObject = target;
		return go;
	}

	static GameObject Slot(string name, Vector3 position)
	{
		GameObject go = Make(name, position);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>
	/// A draggable tile: its label carries the collider that a drag picks, on layer 8.
	/// </summary>
	static GameObject Tile(string name, Vector3 position, string text)
	{
		GameObject go = Make(name, position);
		// Tag, layer and collider go on the label child, not the tile. Place matches names first,
		// so a drag from the tile's name starts at the tile. A drag from its text, such as +,
		// starts at the label, which has the collider.
		tk2dTextMesh label = Shows(Label(name + "Label", Vector3.zero, go), text);
		label.tag = "ExampleButton";
		label.gameObject.layer = 8;
		label.gameObject.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
		return go;
	}

	static GameObject Effect(string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	static void Backdrop()
	{
		Sprite("SpriteBackground", new Vector3(0f, 0f, 5f));
		Sprite("PanelUp", new Vector3(0f, 8f, 4f));
	}

	static void PanelBuy()
	{
		GameObject panel = Make("PanelBuy", new Vector3(0f, 0f, -5f));
		panel.tag = "PanelBuy";
		Shows(panel.AddComponent<tk2dTextMesh>(), "Buy the full version");
	}

	/// <summary>
	/// The DataManager prefab: DataManager, EN and RU, their texts loaded from the game's data files.
	/// </summary>
	static GameObject DataManagerPrefab()
	{
		// Each call makes a new prefab, so every script with a DataManagerPrefab field gets its
		// own.
		GameObject go = Prefab("DataManager");
		go.tag = "DataManager";
		DataManager values = go.AddComponent<DataManager>();
		foreach (KeyValuePair<FieldInfo, object> value in DataManagerValues)
			value.Key.SetValue(values, value.Value);
		Texts(go.AddComponent<EN>(), "EN.txt");
		Texts(go.AddComponent<RU>(), "RU.txt");
		return go;
	}

	/// <summary>
	/// One field a line, "name=value"; \n stands for a line break, | parts an array's items.
	/// </summary>
	static void Texts(Component texts, string file)
	{
		// The file is read from a Data folder beside the program. Lines with no '=' are skipped,
		// and each line splits at its first '=', so a value may contain '='.
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", file)))
		{
			int equals = line.IndexOf('=');
			if (equals < 0)
				continue;
			// The name must be a public instance field of the component; a string[] field gets the
			// value split at '|' (a|b gives two items), while any other field gets the whole
			// string.
			FieldInfo field = texts.GetType().GetField(line.Substring(0, equals));
			string value = line.Substring(equals + 1).Replace("\\n", "\n");
			field.SetValue(texts, field.FieldType.IsArray ? (object)value.Split('|') : value);
		}
	}

	/// <summary>
	/// Adds the script, hands it the DataManager prefab, lets the scene's own values be set, then fills
	/// each field still empty that just needs an object: a label, a sprite or a plain object.
	/// </summary>
	static T Script<T>(GameObject on, Action<T> inspector = null) where T : MonoBehaviour
	{
		// The order matters: the DataManager prefab comes first, then the scene's own values, then
		// the fill; the fill touches only fields still null, so values the inspector set are kept.
		T script = on.AddComponent<T>();
		FieldInfo prefab = typeof(T).GetField("DataManagerPrefab");
		if (prefab != null)
			prefab.SetValue(script, DataManagerPrefab());
		if (inspector != null)
			inspector(script);
		// Only null fields of the three object types are filled; other null fields stay null. A
		// made object takes the field's name and sits at the world origin with no parent. For
		// example, a null tk2dTextMesh field named title gets an empty text mesh object named
		// title.
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(script) == null))
		{
			if (field.FieldType == typeof(tk2dTextMesh))
				field.SetValue(script, Label(field.Name, Vector3.zero));
			else if (field.FieldType == typeof(tk2dSprite))
				field.SetValue(script, Sprite(field.Name, Vector3.zero));
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Make(field.Name, Vector3.zero));
		}
		return script;
	}
}
