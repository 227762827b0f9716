/*
 * Draws bar charts of past results for one operation and number, read from PlayerPrefs. Start gets
 * the DataManager, sizes the backdrop, shows the menu for the saved operation, charts the saved
 * number and localizes the labels. UpdateBar removes old bars, counts saved records with
 * GetCountRecords and parses the latest CountShow of them. It scales speed and errors to 0..1 and
 * calls CreateBar for each valid record. Number buttons go through Process, which redraws in place
 * without saving the choice, and Escape or back loads MathSelectNumber.
 */
using System;
using System.Text;
using UnityEngine;

public class MathStatistic : MonoBehaviour
{
	public GameObject StatisticBarPrefab;
	public GameObject MenuAdd;
	public GameObject MenuMul;
	public GameObject MenuAddSub;

	/// <summary>
	/// Operation code from "selectedOperation". It selects the menu, the title and the key prefix
	/// used by getKey.
	/// </summary>
	private string sOperation;

	public GameObject DataManagerPrefab;
	private DataManager dataManager;
	public tk2dTextMesh labelButtonBack;
	public tk2dTextMesh labelTrainingTitle1;
	public tk2dTextMesh labelTrainingTitle2;
	public tk2dTextMesh labelTrainingButtonAddSub1;
	public tk2dTextMesh labelTrainingButtonAddSub2;
	public tk2dTextMesh labelTrainingButtonAddSub3;
	public tk2dTextMesh labelTrainingButtonAddSub4;
	public tk2dTextMesh labelTrainingButtonAddSub5;
	public tk2dTextMesh labelTrainingButtonAddSub6;
	public tk2dTextMesh labelTrainingButton20Examples;
	public tk2dTextMesh labelTrainingCountError;
	public tk2dTextMesh labelTrainingGoodResult;
	/// <summary>
	/// How many of the most recent records are charted; it also sizes the working arrays in
	/// UpdateBar.
	/// </summary>
	public int CountShow = 5;

	void Start ()
	{
		// The DataManager is fetched first because UpdateLabels and getKey both read it.
		GameObject go = GameObject.FindGameObjectWithTag ("DataManager");
		if (go == null) {
			go = Instantiate (DataManagerPrefab) as GameObject;
		}
		dataManager = go.GetComponent<DataManager> ();

		GameObject goBackground = GameObject.Find ("SpriteBackground");
		tk2dSprite spriteBackground = goBackground.GetComponent<tk2dSprite> ();
		float h = Camera.main.orthographicSize;
		float w = h * Camera.main.aspect;
		spriteBackground.scale = new Vector3 (w / 1.3f, h, Camera.main.orthographicSize);
		
		GameObject goBlue = GameObject.Find ("PanelUp");
		tk2dSprite spriteBlue = goBlue.GetComponent<tk2dSprite> ();
		spriteBlue.scale = new Vector3 (w / 1.3f, h, Camera.main.orthographicSize);

		sOperation = PlayerPrefs.GetString ("selectedOperation", "Add");
		if (sOperation == "Add" || sOperation == "Sub") {
			MenuAdd.SetActive (true);
			MenuMul.SetActive (false);
			MenuAddSub.SetActive (false);
		}
		if (sOperation == "Mul" || sOperation == "Div") {
			MenuAdd.SetActive (false);
			MenuMul.SetActive (true);
			MenuAddSub.SetActive (false);
		}
		if (sOperation == "AddSub") {
			MenuAdd.SetActive (false);
			MenuMul.SetActive (false);
			MenuAddSub.SetActive (true);
		}
		// Charts the number chosen on the selection screen, or 10 if none was saved.
		UpdateBar (PlayerPrefs.GetInt ("selectedNumber", 10));

		UpdateLabels ();
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			ButtonExit ();
		}
	}

	/// <summary>
	/// Also called again from Process. Language 0 uses EN and 1 uses RU; other values leave the
	/// texts unchanged before committing.
	/// </summary>
	void UpdateLabels ()
	{
		if (dataManager.LanguageIndex == 0) {
			EN en = dataManager.GetComponent<EN> ();
			
			labelButtonBack.text = en.labelButtonBack;
			labelTrainingTitle1.text = en.labelTrainingTitle1;
			if (sOperation == "Add") {
				labelTrainingTitle2.text = en.labelButtonTrainingDiff1.Replace ('\n', ' ');
			}
			if (sOperation == "Sub") {
				labelTrainingTitle2.text = en.labelButtonTrainingDiff2.Replace ('\n', ' ');
			}
			if (sOperation == "AddSub") {
				labelTrainingTitle2.text = en.labelButtonTrainingDiff3.Replace ('\n', ' ');
			}
			if (sOperation == "Mul") {
				labelTrainingTitle2.text = en.labelButtonTrainingDiff4.Replace ('\n', ' ');
			}
			if (sOperation == "Div") {
				labelTrainingTitle2.text = en.labelButtonTrainingDiff5.Replace ('\n', ' ');
			}
			labelTrainingButtonAddSub1.text = en.labelTrainingButtonAddSub1;
			labelTrainingButtonAddSub2.text = en.labelTrainingButtonAddSub2;
			labelTrainingButtonAddSub3.text = en.labelTrainingButtonAddSub3;
			labelTrainingButtonAddSub4.text = en.labelTrainingButtonAddSub4;
			labelTrainingButtonAddSub5.text = en.labelTrainingButtonAddSub5;
			labelTrainingButtonAddSub6.text = en.labelTrainingButtonAddSub6;
			labelTrainingButton20Examples.text = en.labelTrainingButton20Examples;
			labelTrainingCountError.text = en.labelTrainingCountError;
			labelTrainingGoodResult.text = en.labelTrainingGoodResult;
		}
		if (dataManager.LanguageIndex == 1) {
			RU ru = dataManager.GetComponent<RU> ();
			
			labelButtonBack.text = ru.labelButtonBack;
			labelTrainingTitle1.text = ru.labelTrainingTitle1;
			if (sOperation == "Add") {
				labelTrainingTitle2.text = ru.labelButtonTrainingDiff1.Replace ('\n', ' ');
			}
			if (sOperation == "Sub") {
				labelTrainingTitle2.text = ru.labelButtonTrainingDiff2.Replace ('\n', ' ');
			}
			if (sOperation == "AddSub") {
				labelTrainingTitle2.text = ru.labelButtonTrainingDiff3.Replace ('\n', ' ');
			}
			if (sOperation == "Mul") {
				labelTrainingTitle2.text = ru.labelButtonTrainingDiff4.Replace ('\n', ' ');
			}
			if (sOperation == "Div") {
				labelTrainingTitle2.text = ru.labelButtonTrainingDiff5.Replace ('\n', ' ');
			}
			labelTrainingButtonAddSub1.text = ru.labelTrainingButtonAddSub1;
			labelTrainingButtonAddSub2.text = ru.labelTrainingButtonAddSub2;
			labelTrainingButtonAddSub3.text = ru.labelTrainingButtonAddSub3;
			labelTrainingButtonAddSub4.text = ru.labelTrainingButtonAddSub4;
			labelTrainingButtonAddSub5.text = ru.labelTrainingButtonAddSub5;
			labelTrainingButtonAddSub6.text = ru.labelTrainingButtonAddSub6;
			labelTrainingButton20Examples.text = ru.labelTrainingButton20Examples;
			labelTrainingCountError.text = ru.labelTrainingCountError;
			labelTrainingGoodResult.text = ru.labelTrainingGoodResult;
		}

		labelButtonBack.Commit ();
		labelTrainingTitle1.Commit ();
		labelTrainingTitle2.Commit ();
		labelTrainingButtonAddSub1.Commit ();
		labelTrainingButtonAddSub2.Commit ();
		labelTrainingButtonAddSub3.Commit ();
		labelTrainingButtonAddSub4.Commit ();
		labelTrainingButtonAddSub5.Commit ();
		labelTrainingButtonAddSub6.Commit ();
		labelTrainingButton20Examples.Commit ();
		labelTrainingCountError.Commit ();
		labelTrainingGoodResult.Commit ();
	}

	/// <summary>
	/// Places a pair of bars per record: a time bar at x = -11.5 + 3·index and an error bar 1.05 to
	/// its right. For example, index 2 gives x = -5.5 and -4.45; result takes the 0..1 value
	/// computed in UpdateBar.
	/// </summary>
	void CreateBar (int index, int countError, float time, float resultTime, float resultError, string sDataTime)
	{
		float step = index * 3;
		GameObject statsObject = (GameObject)Instantiate (StatisticBarPrefab, new Vector3 (-11.5f + step, -4.5f, -0.5f), Quaternion.identity);
		StatisticBar statsBar = statsObject.GetComponent<StatisticBar> ();
		TimeSpan t = TimeSpan.FromSeconds (time);
		// Minutes and seconds are not padded, so 65 s shows as "1:5". Minutes is only the minute
		// part, so hours are dropped.
		string answer = string.Format ("{0:D1}:{1:D1}", t.Minutes, t.Seconds);
		statsBar.textX = sDataTime;
		statsBar.textY = answer;
		statsBar.result = resultTime;
		statsBar.color = new Color (0.0f, 147f / 255f, 0.0f);

		statsObject = (GameObject)Instantiate (StatisticBarPrefab, new Vector3 (-11.5f + step + 1.05f, -4.5f, -0.5f), Quaternion.identity);
		statsBar = statsObject.GetComponent<StatisticBar> ();
		statsBar.textX = string.Empty;
		statsBar.textY = countError.ToString ();
		statsBar.result = resultError;
		statsBar.color = new Color (1.0f, 228f / 255f, 0.0f);
	}

	/// <summary>
	/// Builds the PlayerPrefs key for record i of number n; for example Add, 5, 2 gives
	/// "DataResultNumberAdd5Index2". Only Mul with RandomCases 0 gets a separate series, such as
	/// "DataResultNumberMulNotRandomCases5Index2".
	/// </summary>
	string getKey (int n, int i)
	{
		if (sOperation == "Mul" && dataManager.RandomCases == 0) {
			return "DataResultNumber" + sOperation + "NotRandomCases" + n.ToString () + "Index" + i.ToString ();
		}
		return "DataResultNumber" + sOperation + n.ToString () + "Index" + i.ToString ();
	}

	/// <summary>
	/// Counts consecutive records from index 0 and stops at the first missing key, so keys 0, 1, 2
	/// and 4 give 3. maxCount caps the scan.
	/// </summary>
	int GetCountRecords (int n, int maxCount)
	{
		string key = string.Empty;
		int count = 0;
		for (int i = 0; i < maxCount; i++) {
			key = getKey (n, i);
			if (PlayerPrefs.HasKey (key)) {
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	void UpdateBar (int currentNumber)
	{
		// Old bars are destroyed before new ones are made, so switching numbers does not stack
		// charts. Destroy takes effect at the end of the frame.
		GameObject[] go = GameObject.FindGameObjectsWithTag ("StatisticBar");
		if (go != null) {
			if (go.Length > 0) {
				for (int i = 0; i < go.Length; i++) {
					Destroy (go [i]);
				}
			}
		}
		string key = string.Empty;
		int count = GetCountRecords (currentNumber, 1000);

		if (count == 0) {
			return;
		}

		// shift skips older records so only the last CountShow are read. For example, 8 records
		// with CountShow 5 give shift 3 and indexes 3 to 7.
		int shift = 0;
		if (count > CountShow) {
			shift = count - CountShow;
		}

		float[] time = new float[CountShow];
		int[] nError = new int[CountShow];
		string[] arrayDataTime = new string[CountShow];

		int j = 0;
		for (int i = shift; i < CountShow + shift; i++) {
			key = getKey (currentNumber, i);
			if (PlayerPrefs.HasKey (key)) {
				bool isParseError = false;
				string resultString = PlayerPrefs.GetString (key);
				// A record is "label|seconds|errors": arr[0] labels the bar, arr[1] parses as the
				// float time and arr[2] as the int error count.
				string[] arr = resultString.Split (new char[] { '|' });

				float tempTime;
				if (!float.TryParse (arr [1], out tempTime)) {
					isParseError = true;
				}

				int tempCountError;
				if (!int.TryParse (arr [2], out tempCountError)) {
					isParseError = true;
				}
				// Records that fail to parse are skipped, and j counts only the kept ones, so bars
				// stay packed from position 0.
				if (!isParseError) {
					nError [j] = tempCountError;
					time [j] = tempTime;
					arrayDataTime [j] = arr [0];
					j = j + 1;
				}
			}
		}

		// определяем результат
		float[] arrayResultTime = new float[CountShow];
		float[] arrayResultError = new float[CountShow];

		for (int n = 0; n < j; n++) {
			// Speed is the inverse of time, then divided by the largest speed so the fastest run
			// becomes 1. For example, times 20 and 40 give 0.05 and 0.025, then 1 and 0.5.
			arrayResultTime [n] = 1 / time [n];
		}

		float maxResult = 0.0f;
		for (int n = 0; n < j; n++) {
			if (maxResult < arrayResultTime [n]) {
				maxResult = arrayResultTime [n];
			}
		}
		for (int n = 0; n < j; n++) {
			arrayResultTime [n] = arrayResultTime [n] / maxResult;
		}

		// Errors are scaled against the largest count, so 2 and 4 become 0.5 and 1. When all
		// counts are 0, every height stays 0 instead of dividing by zero.
		maxResult = 0.0f;
		for (int n = 0; n < j; n++) {
			if (maxResult < nError [n]) {
				maxResult = nError [n];
			}
		}

		for (int n = 0; n < j; n++) {
			arrayResultError [n] = maxResult > 0.0f ? nError [n] / maxResult : 0.0f;
		}

		for (int n = 0; n < j; n++) {
			CreateBar (n, nError [n], time [n], arrayResultTime [n], arrayResultError [n], arrayDataTime [n]);
		}
	}

	/// <summary>
	/// Redraws the chart for another number within this scene, without saving the choice to
	/// PlayerPrefs.
	/// </summary>
	void Process (int selectedNumber)
	{
		UpdateBar (selectedNumber);
		UpdateLabels ();
	}
	
	void Button1 ()
	{
		Process (1);
	}
	
	void Button2 ()
	{
		Process (2);
	}
	
	void Button3 ()
	{
		Process (3);
	}
	
	void Button4 ()
	{
		Process (4);
	}
	
	void Button5 ()
	{
		Process (5);
	}
	
	void Button6 ()
	{
		Process (6);
	}
	
	void Button7 ()
	{
		Process (7);
	}
	
	void Button8 ()
	{
		Process (8);
	}
	
	void Button9 ()
	{
		Process (9);
	}
	
	void Button10 ()
	{
		Process (10);
	}
	
	void Button11 ()
	{
		Process (11);
	}
	
	void Button12 ()
	{
		Process (12);
	}
	
	void Button13 ()
	{
		Process (13);
	}
	
	void Button14 ()
	{
		Process (14);
	}
	
	void Button15 ()
	{
		Process (15);
	}
	
	void Button16 ()
	{
		Process (16);
	}
	
	void Button17 ()
	{
		Process (17);
	}
	
	void Button18 ()
	{
		Process (18);
	}
	
	void Button19 ()
	{
		Process (19);
	}
	
	void Button20 ()
	{
		Process (20);
	}
	
	void ButtonRandom110 ()
	{
		Process (110);
	}
	
	void ButtonRandom120 ()
	{
		Process (120);
	}
	
	void ButtonRandom220 ()
	{
		Process (220);
	}
	
	void ButtonRandom1000 ()
	{
		Process (1000);
	}
	
	void ButtonRandom10000 ()
	{
		Process (10000);
	}
	
	void ButtonRandom10001 ()
	{
		Process (10001);
	}
	
	/// <summary>
	/// Charts 320 for Mul and 420 for Div, matching what the selection screen sends; other
	/// operations do nothing.
	/// </summary>
	void ButtonRandomMulDiv20 ()
	{
		if (sOperation == "Mul") {
			Process (320);
		}
		if (sOperation == "Div") {
			Process (420);
		}
	}
	
	void ButtonExit ()
	{
		Application.LoadLevel ("MathSelectNumber");
	}
}
