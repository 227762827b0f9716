/*
 * Runs one colour-by-number level. Start builds seven colour slots and gives each a distinct
 * answer number. It wraps every level element in a CPictureObject that gets a colour and a label,
 * either a plain number or an arithmetic example whose result matches that colour's slot. While
 * the mouse is held away from the button colliders, Update stamps brush sprites. On release,
 * testObjectsFilled measures stamp coverage of each unfinished element through CheckElement and
 * CheckAlpha, recolours the first element that reaches the threshold and clears the stamps. Every
 * good fill decrements countAll; at zero Update shows the results panel and writes the score to
 * PlayerPrefs.
 */
using UnityEngine;
using System;

public class Paint : MonoBehaviour
{
	/// <summary>
	/// Sizes listColorPicture and the answer-drawing loop; the slots get colorIndex values 1 to 7.
	/// </summary>
	private const int MAX_COLOR_NUMBER = 7;
	/// <summary>
	/// Status codes returned by CheckElement and kept in CPictureObject.StatusFilled; NONE means
	/// coverage stayed under PERCENT_FILLED, GOOD and BAD both mean covered, with matching or wrong
	/// colour.
	/// </summary>
	private const int STATUS_FILLED_NONE = 0;
	private const int STATUS_FILLED_GOOD = 1;
	private const int STATUS_FILLED_BAD = 2;
	
	/// <summary>
	/// Also used as the alpha of the level sprite and of every element sprite, so unpainted parts
	/// look faded until a fill replaces the colour.
	/// </summary>
	private const float PERCENT_FILLED = 0.7f;									//на сколько процентов должен быть закрашен объект
		
	public GameObject 			SpritesDownPanel;
	public GameObject 			DataManagerPrefab;
	/// <summary>
	/// Found by the DataManager tag or instantiated from DataManagerPrefab in Start; supplies
	/// difficulty, language, level numbers and value limits.
	/// </summary>
	private DataManager 		dataManager;
	/// <summary>
	/// 1 selects plain-number labels, 2 to 7 select one example table; it is also part of every
	/// PlayerPrefs key built by getKey.
	/// </summary>
	private int 				DifficultyCoeff;
	public GameObject[] 		BrushX;
	/// <summary>
	/// 0 to 2; picks the BrushX prefab to stamp, the preview sprite in setColorBrush and the
	/// coverage radius 0.4*(BrushXIndex+1) in CheckElement.
	/// </summary>
	public  int 				BrushXIndex;
	private Texture2D 			textureBG;
	
	public tk2dTextMesh			labelGood;
	public tk2dTextMesh			labelBad;
	public tk2dTextMesh			labelAll;

	public int 			colorSelected;
	public CColorPicture[] 		listColorPicture;
	/// <summary>
	/// Counts elements filled with the matching colour; shown and saved when the level ends.
	/// </summary>
	public int 			countGood;
	/// <summary>
	/// Counts fills with a wrong colour; an element may add to it more than once, since bad fills
	/// are not skipped later.
	/// </summary>
	public int 			countBad;
	/// <summary>
	/// Starts as the element count, drops by one per good fill; at zero Update runs the
	/// end-of-level block once and sets it to -1.
	/// </summary>
	public int 			countAll;
	/// <summary>
	/// Counted by CheckElement per element reaching the coverage threshold, whatever the colour;
	/// countFilledBad counts those that did not.
	/// </summary>
	public int 			countFilledGood;
	public int 			countFilledBad;
	public int 			maxColorNumber; 						//количество цветов для закрашивания
	/// <summary>
	/// Holds a colorIndex value (1 to 7), not a position in listColorPicture; getColorBrush turns
	/// it into the brush colour.
	/// </summary>
	public int 			selectedColorIndex;  					//текущий выбранный цвет
	public CPictureObject[] 	arrPict;
	public GameObject 		CColorPicturePrefab;
	public GameObject 		CPictureObjectPrefab;
	public tk2dSprite[] 		buttonSpriteColors;
	public tk2dTextMesh[] 		labelSpriteColors;
	
	public Camera 			viewCamera;
	public Collider[] 		ButtonsCollider;
	/// <summary>
	/// Last mouse screen position used to place a brush stamp.
	/// </summary>
	public Vector3 			v;

	//результаты деятствий с числами
	private string[] sExampleArray_Add_To_10 = new string[]
	{"1+1=2","1+2=3","2+1=3","1+3=4","2+2=4","3+1=4",
		"1+4=5","2+3=5","3+2=5","4+1=5", "1+5=6","2+4=6","3+3=6","4+2=6","5+1=6",
		"1+6=7","2+5=7","3+4=7","4+3=7","5+2=7","6+1=7", "1+7=8","2+6=8","3+5=8",
		"4+4=8","5+3=8","6+2=8","7+1=8", "1+8=9","2+7=9","3+6=9","4+5=9","5+4=9",
		"6+3=9","7+2=9","8+1=9", "1+9=10","2+8=10","3+7=10","4+6=10","5+5=10",
		"6+4=10","7+3=10","8+2=10","9+1=10"};

	//результаты деятствий с числами
	private string[] sExampleArray_Add_From_10 = new string[]
	{ "9+2=11","8+3=11","7+4=11","6+5=11","5+6=11","4+7=11","3+8=11","2+9=11",
		"9+3=12","8+4=12","7+5=12","6+6=12","5+7=12","4+8=12","3+9=12",
		"9+4=13","8+5=13","7+6=13","6+7=13","5+8=13","4+9=13",
		"9+5=14","8+6=14","7+7=14","6+8=14","5+9=14",
		"9+6=15","8+7=15","7+8=15","6+9=15",
		"9+7=16","8+8=16","7+9=16",
		"9+8=17","8+9=17",
		"9+9=18"};
	
	//результаты деятствий с числами
	private string[] sExampleArray_Sub_To_10 = new string[]
	{"1-1=0","2-1=1","2-2=0","3-2=1","3-1=2","3-3=0","4-3=1","4-2=2","4-1=3",
		"5-4=1","5-3=2","5-2=3","5-1=4","6-5=1","6-4=2","6-3=3","6-2=4","6-1=5",
		"7-6=1","7-5=2","7-4=3","7-3=4","7-2=5","7-1=6","8-7=1","8-6=2","8-5=3",
		"8-4=4","8-3=5","8-2=6","8-1=7","9-8=1","9-7=2","9-6=3","9-5=4","9-4=5",
		"9-3=6","9-2=7","9-1=8","10-9=1","10-8=2","10-7=3","10-6=4","10-5=5",
		"10-4=6","10-3=7","10-2=8","10-1=9"};

	//результаты деятствий с числами
	private string[] sExampleArray_Sub_From_10 = new string[]
	{"11-1=10","11-2=9","11-3=8","11-4=7","11-5=6","11-6=5","11-7=4","11-8=3","11-9=2",
		"12-2=10","12-3=9","12-4=8","12-5=7","12-6=6","12-7=5","12-8=4","12-9=3",
		"13-3=10","13-4=9","13-5=8","13-6=7","13-7=6" ,"13-8=5","13-9=4",
		"14-4=10","14-5=9","14-6=8",	"14-7=7","14-8=6","14-9=5",
		"15-5=10","15-6=9","15-7=8","15-8=7","15-9=6",
		"16-6=10","16-7=9","16-8=8","16-9=7",
		"17-7=10","17-8=9","17-9=8",
		"18-8=10","18-9=9",
		"19-9=10"};

	//результаты деятствий с числами
	private string[] sExampleArray_Mul = new string[]
	{ "2*1=2","2*2=4","2*3=6","2*4=8","2*5=10","2*6=12","2*7=14","2*8=16","2*9=18","2*10=20",
		"3*1=3","3*2=6","3*3=9","3*4=12","3*5=15","3*6=18","3*7=21","3*8=24","3*9=27","3*10=30",
		"4*1=4","4*2=8","4*3=12","4*4=16","4*5=20","4*6=24","4*7=28","4*8=32","4*9=36","4*10=40",
		"5*1=5","5*2=10","5*3=15","5*4=20","5*5=25","5*6=30","5*7=35","5*8=40","5*9=45","5*10=50",
		"6*1=6","6*2=12","6*3=18","6*4=24","6*5=30","6*6=36","6*7=42","6*8=48","6*9=54","6*10=60",
		"7*1=7","7*2=14","7*3=21","7*4=28","7*5=35","7*6=42","7*7=49","7*8=56","7*9=63","7*10=70",
		"8*1=8","8*2=16","8*3=24","8*4=32","8*5=40","8*6=48","8*7=56","8*8=64","8*9=72","8*10=80",
		"9*1=9","9*2=18","9*3=27","9*4=36","9*5=45","9*6=54","9*7=63","9*8=72","9*9=81","9*10=90"};

	//результаты деятствий с числами
	private string[] sExampleArray_Div = new string[]
	{"2:1=2","4:2=2","6:2=3","8:2=4","10:2=5","12:2=6","14:2=7","16:2=8","18:2=9","20:2=10",
		"3:1=3","6:3=2","9:3=3","12:3=4","15:3=5","18:3=6","21:3=7","24:3=8","27:3=9","30:3=10",
		"4:1=4","8:4=2","12:4=3","16:4=4","20:4=5","24:4=6","28:4=7","32:4=8","36:4=9","40:4=10",
		"5:1=5","10:5=2","15:5=3","20:5=4","25:5=5","30:5=6","35:5=7","40:5=8","45:5=9","50:5=10",
		"6:1=6","12:6=2","18:6=3","24:6=4","30:6=5","36:6=6","42:6=7","48:6=8","54:6=9","60:6=10",
		"7:1=7","14:7=2","21:7=3","28:7=4","35:7=5","42:7=6","49:7=7","56:7=8","63:7=9","70:7=10",
		"8:1=8","16:8=2","24:8=3","32:8=4","40:8=5","48:8=6","56:8=7","64:8=8","72:8=9","80:8=10",
		"9:1=9","18:9=2","27:9=3","36:9=4","45:9=5","54:9=6","63:9=7","72:9=8","81:9=9","90:9=10"};

	/// <summary>
	/// Points to one of the tables above for DifficultyCoeff 2 to 7; stays null in plain-number
	/// mode.
	/// </summary>
	private string[] sExampleArray;

	public GameObject LabelPrefab;//префаб надписи с примером
	public GameObject LevelPrefab; //префаб уровня
	public GameObject[] EffectGoodFill;
	public GameObject EffectBadFill;
	public GameObject EffectSelectColor;
	public GameObject EffectStars;
	/// <summary>
	/// Single star effect instance, moved to the cursor while painting and to the chosen colour
	/// button; stopped after creation, on a bad fill and at the end.
	/// </summary>
	private GameObject objEffectStars;
	
	public GameObject obgLabelsInfo;
	public tk2dTextMesh 	labelButtonBack;
	public tk2dTextMesh 	labelButtonNext;
	public tk2dTextMesh  	labelButtonContinue;
	public tk2dTextMesh		labelLabelAll;
	public tk2dTextMesh		labelLabelGood;
	public tk2dTextMesh		labelLabelError;
	public tk2dTextMesh 	labelButtonExit;
	
	
	/// <summary>
	/// Vertical shift of the level and labels; CheckElement adds or subtracts it to compare sample
	/// points with stamp positions.
	/// </summary>
	public float offsetY = 1.7f;
	private GameObject gameEngine;

	public tk2dSprite sss;
	public tk2dSpriteDefinition spdef;
	
	
	private void Start ()
	{
		// Buttons and the eraser get this object as their tk2dButton target, so the private
		// handler methods below are the ones invoked on it.
		gameEngine = GameObject.FindGameObjectWithTag("Engine");

		GameObject BTN_CLOSE = GameObject.FindGameObjectWithTag("BTN_CLOSE");
		GameObject BTN_EXIT = GameObject.FindGameObjectWithTag("BTN_EXIT");
		GameObject BTN_NEXT = GameObject.FindGameObjectWithTag("BTN_NEXT");
        	tk2dButton btn1 = BTN_CLOSE.GetComponent<tk2dButton>();
        	btn1.targetObject = gameEngine;
        	tk2dButton btn2 = BTN_EXIT.GetComponent<tk2dButton>();
        	btn2.targetObject = gameEngine;
        	tk2dButton btn3 = BTN_NEXT.GetComponent<tk2dButton>();
        	btn3.targetObject = gameEngine;

		// Compares the aspect ratio with 1.3: 4:3 gives 1.333, off by 0.033, so the tighter
		// positions are used; 16:9 gives 1.778, off by 0.478, so the wider ones.
		float yx = (float)Screen.width/(float)Screen.height;
		yx = Mathf.Abs(yx - 1.3f);
		if (yx < 0.1f)
		{			
			Transform t1 = labelButtonBack.transform.parent;
			t1.localPosition = new Vector3(-12.0f, 8.7f, -1);
			GameObject logo = GameObject.Find("LogoSmall");
			logo.transform.localPosition = new Vector3(12, 8.7f, -1);
		}else{			
			Transform t1 = labelButtonBack.transform.parent;
			t1.localPosition = new Vector3(-13.5f, 8.7f, -1);
			GameObject logo = GameObject.Find("LogoSmall");
			logo.transform.localPosition = new Vector3(13, 8.7f, -1);
		}
		
		// Reuses an existing tagged DataManager if present, otherwise creates one from the prefab.
		GameObject	objDataManager = GameObject.FindGameObjectWithTag("DataManager");
		if (objDataManager == null){
			objDataManager = Instantiate(DataManagerPrefab) as GameObject;
		}

		dataManager = objDataManager.GetComponent<DataManager>();
		DifficultyCoeff = dataManager.DifficultyCoeff;


		
		// Only language indexes 0 and 1 are handled; any other index leaves the texts as set in
		// the scene.
		if (dataManager.LanguageIndex == 0)
		{
			EN en = dataManager.GetComponent<EN>();
			
			labelButtonBack.text = en.labelButtonBack;
			labelButtonNext.text = en.labelButtonNext;
			labelButtonContinue.text = en.labelButtonContinue;
			labelLabelAll.text = en.labelLabelAll;
			labelLabelGood.text = en.labelLabelGood;
			labelLabelError.text = en.labelLabelError;
			labelButtonExit.text = en.labelButtonOK;
		}

		if (dataManager.LanguageIndex == 1)
		{
			RU ru = dataManager.GetComponent<RU>();
			labelButtonBack.text = ru.labelButtonBack;
			labelButtonNext.text = ru.labelButtonNext;
			labelButtonContinue.text = ru.labelButtonContinue;
			labelLabelAll.text = ru.labelLabelAll;
			labelLabelGood.text = ru.labelLabelGood;
			labelLabelError.text = ru.labelLabelError;
			labelButtonExit.text = ru.labelButtonOK;
		}
		
		
		// Commit applies the changed text to each tk2d mesh.
		labelButtonBack.Commit();
		labelButtonNext.Commit();
		labelButtonContinue.Commit();
		labelLabelAll.Commit();
		labelLabelGood.Commit();
		labelLabelError.Commit();
		labelButtonExit.Commit();

		// Created once, its particles scaled by 15, then stopped until a colour is chosen.
		objEffectStars = Instantiate(EffectStars, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		setSizeEffect(objEffectStars, 15f);
		stopEffect(objEffectStars);
		
		// The level's elementCount becomes countAll and decides how many objects named Element1,
		// Element2 and so on are looked up below.
		GameObject objLevel = Instantiate(LevelPrefab, new Vector3(0, 0 + offsetY, -1), Quaternion.identity) as GameObject;
		countAll = objLevel.GetComponent<LevelData>().elementCount;
		tk2dSprite sLevel = objLevel.GetComponent<tk2dSprite>();
		sLevel.color = new Color(1, 1, 1, PERCENT_FILLED);
		
		viewCamera = Camera.main;	

		//Привязка кнопки резинки
        GameObject rubber = GameObject.Find("ButtonRubber");
        tk2dButton btnRubber = rubber.GetComponent<tk2dButton>();
        btnRubber.targetObject = gameEngine;
		
		
		// Clicks whose ray hits any of these colliders count as button presses, not painting.
		GameObject[] goEByTag = GameObject.FindGameObjectsWithTag("ButtonsCollider");
		ButtonsCollider = new Collider[goEByTag.Length];

		for(int i=0; i<goEByTag.Length; i++)
		{
            // Keeps calling GetComponent until a Collider comes back, so every object tagged
            // ButtonsCollider must carry one.
            while (ButtonsCollider[i] == null){
                ButtonsCollider[i] = goEByTag[i].GetComponent<Collider>();
            };
		}

		//подбор размера фона
		GameObject SpriteBackground = GameObject.Find("SpriteBackground");
		tk2dSprite s1 = SpriteBackground.GetComponent<tk2dSprite>();
		// Scales the background to the camera view: with orthographicSize 10 and aspect 1.778,
		// width is 17.78 and scale x becomes 13.68.
		float imageHeight = Camera.main.orthographicSize;
		float imageWidth = Camera.main.orthographicSize * Camera.main.aspect;
		s1.scale = new Vector3(imageWidth / 1.3f, imageHeight, Camera.main.orthographicSize);
		//подбор размера фона

		//подбор размера заднего верхнего фона
		GameObject PanelUp = GameObject.Find("PanelUp");
		tk2dSprite s2 = PanelUp.GetComponent<tk2dSprite>();
		s2.scale = new Vector3(imageWidth / 1.3f, imageHeight, Camera.main.orthographicSize);
		//подбор размера фона

		//подбор размера заднего фона надписей
		tk2dSprite s3 = obgLabelsInfo.GetComponent<tk2dSprite>();
		s3.scale = new Vector3(imageWidth / 1.3f, imageHeight, Camera.main.orthographicSize);
		//подбор размера фона

		colorSelected = 0; //выбрано значение "резинка"


		//создадим объекты цветов и присвоим начальные значения
		listColorPicture = new CColorPicture[MAX_COLOR_NUMBER];
		// One slot object per colour; slot i also feeds colour button i and its label.
		for(int i=0; i<MAX_COLOR_NUMBER; i++)
		{
			GameObject objCColorPicturePrefab = Instantiate(CColorPicturePrefab) as GameObject;
			listColorPicture[i] = objCColorPicturePrefab.GetComponent<CColorPicture>();
		}
		countFilledGood = 0;
		countFilledBad = 0;
		maxColorNumber = MAX_COLOR_NUMBER;
		selectedColorIndex = 0;
		// colorIndex is slot position plus one; elements store these values and getColorBrush and
		// getAnswerFromColorIndex search by them.
		listColorPicture[0].colorIndex = 1;
		listColorPicture[1].colorIndex = 2;
		listColorPicture[2].colorIndex = 3;
		listColorPicture[3].colorIndex = 4;
		listColorPicture[4].colorIndex = 5;
		listColorPicture[5].colorIndex = 6;
		listColorPicture[6].colorIndex = 7;
		
		listColorPicture[0].cColor3B = new Color(1 ,0.1254902f, 0.1254902f);
		listColorPicture[1].cColor3B = new Color(0.99607843f, 0.5372549f, 0.22745098f);
		listColorPicture[2].cColor3B = new Color(1,0.84313726f, 0.11372549f);
		listColorPicture[3].cColor3B = new Color(0.38039216f, 0.6862745f, 0.105882354f);
		listColorPicture[4].cColor3B = new Color(0.28627452f, 0.8392157f, 0.8745098f);
		listColorPicture[5].cColor3B = new Color(0.14901961f, 0.36078432f, 0.98039216f);
		listColorPicture[6].cColor3B = new Color(0.6313726f, 0.24705882f, 0.83137256f);

		//установим цвет для кнопок цветов
		for(int i=0; i<buttonSpriteColors.Length; i++)
		{
			// Slot i tints button i, so buttonSpriteColors must not have more than seven entries.
			buttonSpriteColors[i].color = listColorPicture[i].cColor3B;
		}		
		//установим цвет для кнопок цветов
		
		arrPict = new CPictureObject[countAll];

		// Element names are one-based ("Element1") while Init gets a zero-based name ("image_0").
		for(int i=0; i < countAll; i++)
		{
			GameObject objCPictureObjectPrefab = Instantiate(CPictureObjectPrefab) as GameObject;
			arrPict[i] = objCPictureObjectPrefab.GetComponent<CPictureObject>();
			arrPict[i].Init("image_" + i.ToString());
			GameObject element = GameObject.Find("Element" +(i + 1));
			arrPict[i].imageSprite = element.GetComponent<tk2dSprite>();
			
			// The MeshCollider lets CheckAlpha's raycast hit this sprite and read texture
			// coordinates.
			element.AddComponent<MeshCollider>();

			//цвета по умолчанию
			ElementData elementData = element.GetComponent<ElementData>();
			arrPict[i].symbolCount = elementData.symbolCount;
			// colorVariant lists zero-based slot numbers, so one is added: a variant list of {0,
			// 3} gives colorIndex 1 or 4. Without a list any of 1 to 7 is drawn, since the integer
			// Range excludes its upper bound.
			if (elementData.colorVariant.Length > 0)
			{
				arrPict[i].colorVariant = elementData.colorVariant;
				arrPict[i].colorIndex = 1 + arrPict[i].colorVariant[UnityEngine.Random.Range(0, arrPict[i].colorVariant.Length)]; 
			}else{
				arrPict[i].colorIndex = UnityEngine.Random.Range(1, maxColorNumber + 1);
			}
			//цвета по умолчанию
			
			Vector3 center = arrPict[i].imageSprite.GetBounds().center;
			// Label sits at the element's bounds centre plus its per-element offset and offsetY,
			// with a small random vertical jitter, in front at z -3, parented to the picture
			// object.
			GameObject objLabelPrefab= Instantiate(LabelPrefab, new Vector3(center.x + elementData.offsetLabelX, center.y + offsetY + elementData.offsetLabelY + UnityEngine.Random.Range(-0.05f, 0.05f), -3), Quaternion.identity) as GameObject;
			objLabelPrefab.transform.parent = objCPictureObjectPrefab.transform;
			arrPict[i].labelExample = objLabelPrefab.GetComponentInChildren<tk2dTextMesh>();
			arrPict[i].imageSprite.color = new Color(1, 1, 1, PERCENT_FILLED);
		}
		
		// Only used in plain-number mode to bound the drawn answers.
		int minValue = dataManager.minDifficultyValue;
		int maxValue = dataManager.maxDifficultyValue;
		
		// Chooses the example table for the difficulty; difficulty 1 leaves sExampleArray null.
		if (DifficultyCoeff == 2){
			sExampleArray = sExampleArray_Add_To_10;
		}
		
		if (DifficultyCoeff == 3){
			sExampleArray = sExampleArray_Add_From_10;
		}
		
		if (DifficultyCoeff == 4){
			sExampleArray = sExampleArray_Sub_To_10;
		}
		
		if (DifficultyCoeff == 5){
			sExampleArray = sExampleArray_Sub_From_10;
		}
		
		if (DifficultyCoeff == 6){
			sExampleArray = sExampleArray_Mul;
		}
		
		if (DifficultyCoeff == 7){
			sExampleArray = sExampleArray_Div;
		}
		
		int[] frstValues = null;
		int[] secValues = null;
		int[] answers = null;
		char[] symbs = null;
		
		
		// Parses each "a op b=c" string into four parallel arrays. For "13-8=5": '-' is found,
		// splitting gives "13" and "8=5", then "8" and "5". pos > 0 requires the operator after
		// the first character. A failed parse returns from Start and leaves the rest of setup
		// undone.
		if (sExampleArray != null)
		{
			frstValues = new int[sExampleArray.Length];
			secValues = new int[sExampleArray.Length];
			answers = new int[sExampleArray.Length];
			symbs = new char[sExampleArray.Length];
			
			for(int i=0; i < sExampleArray.Length; i++)
			{
				int pos  = sExampleArray[i].IndexOf('+');
				if (pos > 0){
					symbs[i] = '+';
				}
				pos  = sExampleArray[i].IndexOf('-');
				if (pos > 0){
					symbs[i] = '-';
				}
				
				pos  = sExampleArray[i].IndexOf(':');
				if (pos > 0){
					symbs[i] = ':';
				}
				
				pos  = sExampleArray[i].IndexOf('*');
				if (pos > 0){
					symbs[i] = '*';
				}

				string[] substr = sExampleArray[i].Split(symbs[i]);
				
				string[] substr1 = substr[1].Split('=');
				
				if (!int.TryParse(substr[0], out frstValues[i])){ return; };
				if (!int.TryParse(substr1[0], out secValues[i])){ return; };
				if (!int.TryParse(substr1[1], out answers[i])){ return; };
				
			}
		}
		
		
		// Raises the upper bound to at least seven so seven distinct values can exist: minValue 1,
		// maxValue 5 becomes range 1 to 7.
		if (maxValue <maxColorNumber){
			maxValue = maxColorNumber;
		}
		
		bool isNext = false;

		int colCount = 0;
		// Draws values until seven distinct ones are given to the slots; duplicates are rejected
		// by scanning every slot's answer. The loop ends only through the break, so the value
		// source needs at least seven distinct candidates.
		while (!isNext)
		{
			bool isAdd = true;
						
			int value = 0;
			
			if (dataManager.DifficultyCoeff == 1){
				// Draws below minValue are raised to minValue, so that value comes up more often.
				value  = UnityEngine.Random.Range(1, maxValue + 1);
				if (value < minValue){
					value = minValue;
				}
			}else{
				// In example modes the candidate is the answer of a random table row, so every
				// slot answer can be produced by some row.
				int idElement  = UnityEngine.Random.Range(0, sExampleArray.Length);
				value = answers[idElement];
			}
						
			for( int i=0; i<maxColorNumber; i++){
				if (listColorPicture[i].answer == value){
					isAdd = false;
					break;
				}
			}
			if (isAdd){
				listColorPicture[colCount].answer = value;
				labelSpriteColors[colCount].text = value.ToString();
				labelSpriteColors[colCount].Commit();
				colCount++;
				if (colCount > maxColorNumber - 1){
					break;
				}
			}
		}
		
		//установка правильного примера элементу
		foreach (CPictureObject picItem in arrPict)
		{
			// For each element, looks up the answer of the slot with its colour. In example mode,
			// random rows are drawn until one has that answer; for answer 6 in the addition table
			// this might give "2 + 4". The loop ends because slot answers came from the same
			// table.
			int val = getAnswerFromColorIndex(picItem.colorIndex);
			if (dataManager.DifficultyCoeff == 1){
				picItem.strExample = val.ToString();
				picItem.answer = val;
				
			}else{
				int r = 0;
				do{
					r = UnityEngine.Random.Range(0, sExampleArray.Length);
				}while (val != answers[r]);
				
				picItem.strExample = frstValues[r].ToString() + " " + symbs[r] + " " + secValues[r].ToString();
				picItem.answer = answers[r];
			}
			picItem.labelExample.text = picItem.strExample;
			picItem.labelExample.Commit();
		}
		//установка правильного примера элементу	

		
		countGood = 0;
		countBad = 0;
		// Appends the total to the label's existing text.
		labelAll.text += countAll.ToString();
		labelAll.Commit();
		
		obgLabelsInfo.SetActive(false);

		//открасить кисть первым
		clearColorBrush();
		setColorBrush();

		// Picks a random starting colour through the same handler a colour button uses, which also
		// places the star effect and tints the brush preview.
		int rnd = UnityEngine.Random.Range(0, MAX_COLOR_NUMBER);
		
		switch(rnd){
			case 0:
				buttonSetColor1();
				break;
			case 1:
				buttonSetColor2();
				break;
			case 2:
				buttonSetColor3();
				break;
			case 3:
				buttonSetColor4();
				break;
			case 4:
				buttonSetColor5();
				break;
			case 5:
				buttonSetColor6();
				break;
			case 6:
				buttonSetColor7();
				break;
			default:
				break;
		}		
		//открасить кисть первым
	}

	//возвращает ответ цвета
	private int getAnswerFromColorIndex(int colorIndex)
	{
		// Linear search over the slots; returns -1 when no slot has the colorIndex, for example 0.
		for(int i=0; i<maxColorNumber;i++)
		{
			if (colorIndex == listColorPicture[i].colorIndex){
				return listColorPicture[i].answer;
			}
		}
		return -1;
	}

	//проверка найдено ли число в массиве
	private bool isFoundNumber(int[] arr, int number)
	{
		// Returns true at the first match; false for an empty array.
		for(int i = 0; i<arr.Length; i++)
		{
			if (arr[i] == number){
				return true;
			}
		}
		return false;
	}
	
	//определяем случайное действие
	private int getRndDeystv(bool isAdd, bool isSub, bool isMult, bool isDiv)
	{
		
		// Counts the enabled operations and returns 0 when none are, so the draw loop below always
		// has a valid choice and ends.
		int b_count = 0;
		if (isAdd == true){ b_count ++; }
		if (isSub == true){ b_count ++; }
		if (isMult == true){ b_count ++; }
		if (isDiv == true){ b_count ++; }
		if (b_count == 0){ return 0; }
		
		
		bool result = true;
		int ret = 0;
		while (result ==  true)
		{
			// Draws 1 to 4 (upper bound excluded) until the drawn operation is enabled; 1 add, 2
			// subtract, 3 multiply, 4 divide.
			ret = UnityEngine.Random.Range(1, 5);
			if (ret == 1 & isAdd == true) { return ret; }
			if (ret == 2 & isSub == true) { return ret; }
			if (ret == 3 & isMult == true) { return ret; }
			if (ret == 4 & isDiv == true) { return ret; }			
		}
		
		return ret;
		
	}
	

	//определяем символ действия
	private string SymbDeystv(int i)
	{
		// Maps the operation codes of getRndDeystv to their symbols; any other code gives null.
		if (i == 0) { return "";}
		if (i == 1) { return "+";}
		if (i == 2) { return "-";}
		if (i == 3) { return "*";}
		if (i == 4) { return ":";}
		
		return null;
	}

	private string Expres(int answerMax, int valueMin, int valueMax, int countOperation, bool isAdd, bool isSub, bool isMult, bool isDiv)
	{

		// Returns an empty string when the operand range is empty.
		if (valueMax <= valueMin) { return ""; }
		
		string retStr = "";
		
		int Value1, Value2, Value3, Answer = 0;
		
		Value1 = UnityEngine.Random.Range(valueMin, valueMax);
		Value2 = UnityEngine.Random.Range(valueMin, valueMax);
		Value3 = UnityEngine.Random.Range(valueMin, valueMax);
		int Deystv = getRndDeystv(isAdd, isSub, isMult, isDiv);
		//определим второе действие
		int Deystv2 = getRndDeystv(isAdd, isSub, false, false);
		
		if (Deystv == 1)
		{
			//сложение
			Value1 = UnityEngine.Random.Range(valueMin, Math.Min(valueMax, answerMax));
			// Value2 stays under answerMax - Value1, so the sum stays under answerMax: with
			// answerMax 10 and Value1 6, Value2 is at most 3, giving at most 9.
			Value2 = UnityEngine.Random.Range(valueMin, Math.Min(valueMax, answerMax - Value1));
			Answer = Value1 + Value2;
		}
		if (Deystv == 2)
		{
			//выичитание
			Value1 = UnityEngine.Random.Range(valueMin + countOperation, valueMax);
			Value2 = UnityEngine.Random.Range(valueMin, Value1);
			Answer = Value1 - Value2;
		}
		
		if (Deystv == 3)
		{
			//умножение
			Value1 = UnityEngine.Random.Range(valueMin, Math.Min(valueMax, answerMax/2));
			Value2 = UnityEngine.Random.Range(valueMin, Math.Min(valueMax, answerMax/Value1));
			Answer = Value1 * Value2;
		}
		
		if (Deystv == 4)
		{
			//деление
			Answer = UnityEngine.Random.Range(valueMin + 1, valueMax/2);
			Value2 = UnityEngine.Random.Range(valueMin, valueMax/Answer + 1);
			Value1 = Answer * Value2;
		}
		
		// The second operation is applied to the first result left to right: 3+4 then minus 2
		// gives "3+4-2=5".
		if (countOperation == 2)
		{
			if (Deystv2 == 1)
			{
				Value3 = UnityEngine.Random.Range(valueMin, Math.Min(valueMax, answerMax - Answer));
				Answer = Answer + Value3;
			}
			
			if (Deystv2 == 2)
			{
				Value3 = UnityEngine.Random.Range(valueMin, Answer);
				Answer = Answer - Value3;
			}
			
			retStr = Value1.ToString() + SymbDeystv(Deystv) + Value2.ToString() + SymbDeystv(Deystv2) + Value3.ToString() + "=" + Answer.ToString();
			
		}else{
			retStr = Value1.ToString() + SymbDeystv(Deystv) + Value2.ToString() + "=" + Answer.ToString();
		}
		
		return retStr;
		
	}
	
	
	private string	getKey(string s_value)
	{
		// Key is prefix, tag, difficulty and level joined without separators: "GOOD" at difficulty
		// 3, level 5 gives "PaintDataResultNumberGOOD35".
		return "PaintDataResultNumber" + s_value + DifficultyCoeff.ToString() + dataManager.currentLevel.ToString();
	}
	
	private void Update ()
	{		
		// Escape leaves through the same handler as the exit button.
		if (Input.GetKeyUp(KeyCode.Escape)){
			ButtonExit ();
			return;
		}
		
		// Runs once when the last element is filled correctly; the decrement to -1 keeps it from
		// running again.
		if (countAll == 0)
		{
			countAll = countAll - 1;
			obgLabelsInfo.SetActive(true);
			//объявляем строки 
			labelGood.text = labelGood.text + countGood.ToString();
			labelGood.Commit();
			labelBad.text = labelBad.text + countBad.ToString();
			labelBad.Commit();
			
			// Saves the current date as day, month and year text, then the counts and total under
			// keys for this difficulty and level.
			string sDT = string.Format("{0:dd.MM.yyyy}", DateTime.Now);
			PlayerPrefs.SetString(getKey("DATE_TIME"), sDT);
			PlayerPrefs.SetInt(getKey("GOOD"), countGood);
			PlayerPrefs.SetInt(getKey("BAD"), countBad);
			PlayerPrefs.SetInt(getKey("ALL"), arrPict.Length);
			

			stopEffect(objEffectStars);
		}
		
		// While the button is held, a ray is tested against each button collider, stopping at the
		// first hit; only a miss paints.
		if (Input.GetMouseButton(0))
		{
            Ray ray = viewCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            bool bit = false;
            for (int index = 0; index < ButtonsCollider.Length; index++)
            {
                if (!bit)
                {
                    bit = ButtonsCollider[index].Raycast(ray, out hit, 100000000.0F);
                }else{
                    break;
                }
            }
            //выполняем, если попали
            if (!bit)
            {
				v = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
				// Converts the mouse to world space; the stars go to z -4 and the stamp to z -3.
				Vector3 v3 = Camera.main.ScreenToWorldPoint(v);
				if (objEffectStars != null){
					v3.z = -4;
					objEffectStars.transform.position = v3;
				}
				v3.z = -3;
				//добавим кисть + цвет
				GameObject objBrushXPrefab = Instantiate(BrushX[BrushXIndex], v3, Quaternion.identity) as GameObject;
				tk2dSprite s3bx = objBrushXPrefab.GetComponent<tk2dSprite>();
				s3bx.color = getColorBrush(selectedColorIndex);
			}
		}
		
		// On release, with elements still unfinished and the ray missing every button, coverage is
		// evaluated.
		if (countAll > 0 && Input.GetMouseButtonUp(0))
		{
            Ray ray = viewCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            bool bit = false;
            for (int index = 0; index < ButtonsCollider.Length; index++)
            {
                if (!bit)
                {
                    bit = ButtonsCollider[index].Raycast(ray, out hit, 100000000.0F);
                }else{
                    break;
                }
            }
			
			
            //выполняем, если попали
            if (!bit)
            {
				//итак ищем элемент где был клик мыши
            	//ищем объекты закрашены
                testObjectsFilled();		
			}
		}
	}

	//проверка была ли закраска в полигоне
	private bool CheckAlpha(tk2dSprite sp, Vector3 v3)
	{
		// Turns the world point into a screen point and casts from the main camera. On a hit, it
		// reads the sprite texture pixel at the hit's texture coordinate. It returns true only for
		// a fully opaque pixel, so transparent corners of the sprite rectangle are not sampled.
		// GetPixel needs a readable texture.
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(v3));
		if (Physics.Raycast(ray, out hit))
		{	
			tk2dSpriteDefinition def = sp.GetCurrentSpriteDef();
			if (def != null)
			{
				if (def.material != null && def.material.mainTexture != null)
				{
					Texture2D mainTex = def.material.mainTexture as Texture2D;
					if (mainTex != null)
					{
						float x = (mainTex.width * hit.textureCoord.x);
						float y = (mainTex.height * hit.textureCoord.y);
						Color c = mainTex.GetPixel((int)x, (int)y);
						if (c.a == 1)
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	private int CheckElement(CPictureObject picItem, GameObject[] BrushTextures)
	{
		// Hides every other element so the raycasts in CheckAlpha reach this element's collider
		// instead of a neighbour's; they are shown again after sampling.
		foreach (CPictureObject temp in arrPict)
		{
			if (temp != picItem)
			{
				temp.imageSprite.gameObject.SetActive(false); 
			}
		}
		
		int picItemColIndex = picItem.colorIndex;

		Vector3 size = picItem.imageSprite.GetBounds().size;
		
		Vector3 center = picItem.imageSprite.GetBounds().center;
		
		//картинка и размер кисточки
		int pix_yes = 0;
		int pix_no = 0;
		int pix_count = 0;
		
		int BrushTexturesSize = BrushTextures.Length;

		// The loop walks a grid 0.4 units apart across the sprite's bounds.
		float left = center.x - size.x/2;
		// Samples get offsetY added before the alpha test, and stamp positions get it subtracted
		// before the distance test, so both are compared in the same frame.
		float bottom = center.y - size.y/2;
		
		float right = center.x + size.x/2;
		float top = center.y + size.y/2;		
		
		// A 4 by 3 unit sprite gives about 10 by 8, or 80, sample points before the alpha filter.
		float step = 0.4f;
		for (float x = left; x < right; x+= step)
		{
			for (float y = bottom; y < top; y+= step)
			{
				    //проверим альфу в этой точке
					bool bit = CheckAlpha(picItem.imageSprite, new Vector2(x, y + offsetY));
					if (bit == true)
					{
						//проверим цвет закраски
						//найdем среди закрасок наш цвет и посчитаем
						bool bitLS =  false;

						// A sample counts as covered if any stamp centre lies within 0.4, 0.8 or
						// 1.2 units for brush 0, 1 or 2.
						for (int j = 0; j < BrushTexturesSize; j++){
							Vector3 vv = BrushTextures[j].transform.position;
							float distV = Vector2.Distance(new Vector2(vv.x, vv.y - offsetY), new Vector2(x, y));
							if (distV <= 0.4f*(BrushXIndex + 1))
							{
								bitLS = true;
								break;
							}
						}
						
						if (bitLS == true)
						{
							pix_yes ++;
						}else{
							pix_no ++;
						}
						
						pix_count ++;
					}
				
			}	
		}

		foreach (CPictureObject temp in arrPict)
		{
			if (temp != picItem)
			{
				temp.imageSprite.gameObject.SetActive(true); 
			}
		}
		
		// At least 70% of the opaque sample points must lie under a stamp. For example, with 40
		// samples, 28 or more counts as filled; with no opaque sample point it is not filled.
		// Whether the colour matches only decides good versus bad.
		if (pix_count > 0 && pix_yes >= (pix_yes + pix_no)*PERCENT_FILLED)
		{
			countFilledGood = countFilledGood+ 1;
			// Coverage decides filled or not; only here does the chosen colour matter.
			if (selectedColorIndex == picItemColIndex)
			{
				return STATUS_FILLED_GOOD;
			}else{
				return STATUS_FILLED_BAD;
			}
		}else{
			countFilledBad = countFilledBad + 1;
			return  STATUS_FILLED_NONE;
		}
	}
	
	private void setSizeEffect(GameObject aObj, float size)
	{
		// Multiplies each child particle system's start size; the effect is multiplicative, so
		// calling twice on one object compounds it.
		ParticleSystem[] ps = aObj.GetComponentsInChildren<ParticleSystem>();
		if (ps != null && ps.Length > 0)
		{
			for(int i=0; i < ps.Length; i++)
			{
				ps[i].startSize = ps[i].startSize * size;
			}
		}
	}

	private void setSizeEffect(GameObject aObj, float size, Color sColor)
	{
		// Same scaling, and sets every child system's start colour as well.
		ParticleSystem[] ps = aObj.GetComponentsInChildren<ParticleSystem>();
		if (ps != null && ps.Length > 0)
		{
			for(int i=0; i < ps.Length; i++)
			{
				ps[i].startSize = ps[i].startSize * size;
				ps[i].startColor = sColor;
			}
		}
	}
	
	private void playEffect(GameObject aObj, Color sColor)
	{
		// Starts every child particle system of the object.
		ParticleSystem[] ps = aObj.GetComponentsInChildren<ParticleSystem>();
		if (ps != null && ps.Length > 0){
			for(int i=0; i < ps.Length; i++)
			{
				ps[i].Play();
			}
		}
	}
	
	private void stopEffect(GameObject aObj)
	{
		// Stops every child particle system of the object.
		ParticleSystem[] ps = aObj.GetComponentsInChildren<ParticleSystem>();
		if (ps != null && ps.Length > 0){
			for(int i=0; i < ps.Length; i++)
			{
				ps[i].Stop();
			}
		}
	}
	
	//ищем все закраски
	private void testObjectsFilled()
	{
		// Gathers all stamps once and checks elements in array order, skipping good or busy ones.
		// The first element reaching the threshold, good or bad, takes the brush colour and ends
		// the loop, so one release fills at most one element. Stamps are destroyed only when
		// something was filled; otherwise they stay, and coverage builds up over several releases.
		GameObject[] BrushX_arr = GameObject.FindGameObjectsWithTag("BrushTexture");
		
		bool isBC = false;
		
        foreach (CPictureObject pObj in arrPict)
		{
			// Elements filled badly are checked again, so they can be repainted with the right
			// colour.
			if (pObj.StatusFilled == STATUS_FILLED_GOOD) continue;
			if (pObj.isBusy) continue;
			pObj.StatusFilled = CheckElement(pObj, BrushX_arr);
		 	
		 	if (!pObj.isBusy)
		 	{
				if (pObj.StatusFilled == STATUS_FILLED_GOOD || pObj.StatusFilled == STATUS_FILLED_BAD)
				{
					isBC = true;
					
					//закрашиваем цвет	
					Color c3b = getColorBrush(selectedColorIndex);			
					pObj.imageSprite.color = c3b;
					
					if (pObj.StatusFilled == STATUS_FILLED_GOOD)
					{
						//прорисовать эффект
						GameObject objEGF = Instantiate(EffectGoodFill[UnityEngine.Random.Range(0, EffectGoodFill.Length)], pObj.labelExample.transform.position, Quaternion.identity) as GameObject;
						setSizeEffect(objEGF, 10.0f);
						
						// Busy elements are skipped from now on; the label is cleared so the
						// answer no longer shows.
						pObj.isBusy = true;
						pObj.labelExample.text = "";
						pObj.labelExample.Commit();
						
						countAll = countAll -1; //минус ячейки					
						countGood = countGood + 1; //отметун как закрашенный
					}
					
					if (pObj.StatusFilled == STATUS_FILLED_BAD)
					{
						//прорисовать эффект
						GameObject objEGF = Instantiate(EffectBadFill, pObj.labelExample.transform.position, Quaternion.identity) as GameObject;
						setSizeEffect(objEGF, 3.0f);
						// A wrong fill also stops the star effect until another colour is chosen.
						stopEffect(objEffectStars);
						
						countBad = countBad + 1;					
					}					
					break;
				}
		 	}
		}
		
		if (isBC){
			foreach(GameObject v in BrushX_arr)
			{
				Destroy(v);
			}
		}
	}
	
	//выбор цвета выбранного
	private Color getColorBrush(int ColorIndex)
	{
		// Linear search by colorIndex; white is returned when no slot matches, for example before
		// any colour is chosen.
		for(int i=0; i<maxColorNumber;i++)
		{
			if (listColorPicture[i].colorIndex == ColorIndex){
				return listColorPicture[i].cColor3B;
			}
		}
		return new Color(1,1,1);
	}
	
	private void clearColorBrush()
	{
		// Makes all three brush preview sprites fully transparent; setColorBrush then tints only
		// the active one, so the two are called as a pair.
		GameObject BrushX1 = GameObject.FindGameObjectWithTag("BrushX1");
		tk2dSprite s3bx1 = BrushX1.GetComponent<tk2dSprite>();
		s3bx1.color = new Color(1, 1, 1, 0);
		GameObject BrushX2 = GameObject.FindGameObjectWithTag("BrushX2");
		tk2dSprite s3bx2 = BrushX2.GetComponent<tk2dSprite>();
		s3bx2.color = new Color(1, 1, 1, 0);
		GameObject BrushX4 = GameObject.FindGameObjectWithTag("BrushX4");
		tk2dSprite s3bx4 = BrushX4.GetComponent<tk2dSprite>();
		s3bx4.color = new Color(1, 1, 1, 0);
	}
	
	//устанавливаем цвет кисти
	private void setColorBrush()
	{
		// Brush 0, 1 and 2 map to the BrushX1, BrushX2 and BrushX4 tags; any other index leaves
		// every preview hidden.
		switch(BrushXIndex)
		{
		case 0:
			GameObject BrushX1 = GameObject.FindGameObjectWithTag("BrushX1");
			tk2dSprite s3bx1 = BrushX1.GetComponent<tk2dSprite>();
			s3bx1.color = getColorBrush(selectedColorIndex);
			break;
		case 1:
			GameObject BrushX2 = GameObject.FindGameObjectWithTag("BrushX2");
			tk2dSprite s3bx2 = BrushX2.GetComponent<tk2dSprite>();
			s3bx2.color = getColorBrush(selectedColorIndex);
			break;
		case 2:
			GameObject BrushX4 = GameObject.FindGameObjectWithTag("BrushX4");
			tk2dSprite s3bx4 = BrushX4.GetComponent<tk2dSprite>();
			s3bx4.color = getColorBrush(selectedColorIndex);
			break;
		}
	}


	
	//установка кисти 1
	private void buttonSetBrush1()
	{
		// Selecting a brush changes the stamp prefab and coverage radius and refreshes the preview
		// with the current colour.
		BrushXIndex = 0;
		clearColorBrush();
		setColorBrush();		
	}
	
	//установка кисти 2
	private void buttonSetBrush2()
	{
		BrushXIndex = 1;
		clearColorBrush();
		setColorBrush();		
	}
	
	//установка кисти 3
	private void buttonSetBrush3()
	{
		BrushXIndex = 2;
		clearColorBrush();
		setColorBrush();		
	}
	
	//установка цвета 1
	private void buttonSetColor1()
	{
		// Reads the slot's colorIndex, spawns a tinted selection effect at the button, moves and
		// plays the star effect there, then refreshes the brush preview. The other six colour
		// handlers repeat this for slots 1 to 6.
		selectedColorIndex = listColorPicture[0].colorIndex;
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[0].transform.position, Quaternion.identity) as GameObject;

		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));

		objEffectStars.transform.position = buttonSpriteColors[0].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();		
	}
	
	//установка цвета 2
	private void buttonSetColor2()
	{
		selectedColorIndex = listColorPicture[1].colorIndex;
		
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[1].transform.position, Quaternion.identity) as GameObject;
		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));
		
		objEffectStars.transform.position = buttonSpriteColors[1].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();
	}
	
	//установка цвета 3
	private void buttonSetColor3()
	{
		selectedColorIndex = listColorPicture[2].colorIndex;
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[2].transform.position, Quaternion.identity) as GameObject;
		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));
		
		objEffectStars.transform.position = buttonSpriteColors[2].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();
	}
	
	//установка цвета 4
	private void buttonSetColor4()
	{
		selectedColorIndex = listColorPicture[3].colorIndex;
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[3].transform.position, Quaternion.identity) as GameObject;
		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));
		
		objEffectStars.transform.position = buttonSpriteColors[3].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();
	}
	
	//установка цвета 5
	private void buttonSetColor5()
	{
		selectedColorIndex = listColorPicture[4].colorIndex;
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[4].transform.position, Quaternion.identity) as GameObject;
		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));
		
		objEffectStars.transform.position = buttonSpriteColors[4].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();
	}
	
	//установка цвета 6
	private void buttonSetColor6()
	{
		selectedColorIndex = listColorPicture[5].colorIndex;
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[5].transform.position, Quaternion.identity) as GameObject;
		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));
		
		objEffectStars.transform.position = buttonSpriteColors[5].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();
	}
	
	//установка цвета 7
	private void buttonSetColor7()
	{
		selectedColorIndex = listColorPicture[6].colorIndex;
		GameObject objEffectSelectColorPrefab = Instantiate(EffectSelectColor, buttonSpriteColors[6].transform.position, Quaternion.identity) as GameObject;
		setSizeEffect(objEffectSelectColorPrefab, 3.0f, getColorBrush(selectedColorIndex));
		
		objEffectStars.transform.position = buttonSpriteColors[6].transform.position;
		playEffect(objEffectStars, getColorBrush(selectedColorIndex));
		
		clearColorBrush();
		setColorBrush();
	}

	
	private void ButtonRubber() 
	{
		// Removes every stamp without evaluating coverage; elements already coloured keep their
		// colour.
		GameObject[] galoSprites = GameObject.FindGameObjectsWithTag("BrushTexture");
		foreach (GameObject v in galoSprites)
		{
			Destroy(v);
		}
	}
	
	//Назад панель
	private void ButtonExit ()
	{
		// Also reached by Escape from Update.
		Application.LoadLevel ("SelectLevel");
	}
	
	private void ButtonClose ()
	{
		// Hides the results panel without leaving the scene.
		obgLabelsInfo.SetActive(false);
	}

	
	//Вперед панель следующие уровни
	private void ButtonNextLevel()
	{
		// In demo mode, level 3 returns to level selection. Otherwise the level number advances
		// and wraps after maxLevels: with maxLevels 10 and level 10, "Level1" is loaded.
		if (dataManager.isDemo && dataManager.currentLevel == 3)
		{
			Application.LoadLevel ("SelectLevel");
			return;
		}else{

			if (dataManager.currentLevel < dataManager.maxLevels){
				dataManager.currentLevel += 1;
			}else{
				dataManager.currentLevel = 1;
			}
			Application.LoadLevel("Level" + dataManager.currentLevel.ToString());

		}
	}

	private void ButtonEmpty()
	{
		
	}
		
}
