/*
 * Shows the training menu for the operation chosen on the previous screen and starts a game with a
 * chosen number. Start reads the operation from PlayerPrefs, turns on one of three button menus,
 * fills every label from the EN or RU component on the shared DataManager and commits them. Each
 * number button goes through Process, which stores its number under "selectedNumber" and loads the
 * game scene. ButtonRandom flips DataManager.RandomCases and saves it so the next Start restores
 * it, while Escape, back and stats leave through scene loads.
 */
using System;
using System.Text;
using UnityEngine;

public class MathSelect : MonoBehaviour
{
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
	public tk2dTextMesh labelTrainingButtonStatistic;
	public tk2dTextMesh labelTrainingButtonRandom;
	public GameObject MenuAdd;
	public GameObject MenuMul;
	public GameObject MenuAddSub;
	public GameObject ButtonStatsObject;
	public tk2dSprite[] LevelSprites;

	/// <summary>
	/// Operation code read from "selectedOperation" (Add, Sub, AddSub, Mul or Div). It picks the
	/// visible menu, the title and, for the 20-examples button, the number sent.
	/// </summary>
	private string sOperation;
	/// <summary>
	/// Localized captions for the random toggle's two states. Start fills them and ButtonRandom
	/// reuses them, so it can relabel without checking the language.
	/// </summary>
	private string sTrainingButtonRandom;
	private string sTrainingButtonRandomNot;
	/// <summary>
	/// Kept after HidePanelBuy so ShowPanelBuy can reactivate the panel, because
	/// FindGameObjectWithTag does not return inactive objects.
	/// </summary>
	private GameObject PanelBuy;

	void Start ()
	{
		GameObject goBackground = GameObject.Find ("SpriteBackground");
		tk2dSprite spriteBackground = goBackground.GetComponent<tk2dSprite> ();
		// h is the camera's orthographic half-height and w the matching half-width. For example,
		// size 5 and aspect 1.6 give w = 8 and an x scale of 8 / 1.3 ≈ 6.15.
		float h = Camera.main.orthographicSize;
		float w = h * Camera.main.aspect;
		spriteBackground.scale = new Vector3 (w / 1.3f, h, Camera.main.orthographicSize);

		GameObject goBlue = GameObject.Find ("PanelUp");
		tk2dSprite spriteBlue = goBlue.GetComponent<tk2dSprite> ();
		spriteBlue.scale = new Vector3 (w / 1.3f, h, Camera.main.orthographicSize);

		// Reuses a tagged DataManager if the scene has one, otherwise creates one from the prefab.
		// Everything below reads settings and language from it, so this must come first.
		GameObject go = GameObject.FindGameObjectWithTag ("DataManager");
		if (go == null) {
			go = Instantiate (DataManagerPrefab) as GameObject;
		}
		dataManager = go.GetComponent<DataManager> ();

		dataManager.RandomCases = PlayerPrefs.GetInt ("RandomCases", 1);

		HidePanelBuy ();

		// Defaults to "Add" when never saved. Any value outside the three checks leaves all menus
		// as the scene has them.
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

		// Language 0 takes texts from the EN component and 1 from RU, both on the DataManager
		// object. The random captions are stored rather than shown, so the RandomCases check below
		// can choose between them.
		if (dataManager.LanguageIndex == 0) {
			EN en = dataManager.GetComponent<EN> ();
			
			labelButtonBack.text = en.labelButtonBack;
			labelTrainingTitle1.text = en.labelTrainingTitle1;
			if (sOperation == "Add") {
				// The title reuses the difficulty-screen caption for this operation, with line
				// breaks turned into spaces so it reads as one line.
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
			sTrainingButtonRandom = en.labelTrainingButtonRandom;
			sTrainingButtonRandomNot = en.labelTrainingButtonRandomNot;
			labelTrainingButtonStatistic.text = en.labelTrainingButtonStatistic;
			labelTrainingButton20Examples.text = en.labelTrainingButton20Examples;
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
			sTrainingButtonRandom = ru.labelTrainingButtonRandom;
			sTrainingButtonRandomNot = ru.labelTrainingButtonRandomNot;
			labelTrainingButtonStatistic.text = ru.labelTrainingButtonStatistic;
			labelTrainingButton20Examples.text = ru.labelTrainingButton20Examples;
		}

		// Placed after the language branches because it needs the captions stored there.
		if (dataManager.RandomCases == 1) {
			labelTrainingButtonRandom.text = sTrainingButtonRandom;
		}
		if (dataManager.RandomCases == 0) {
			labelTrainingButtonRandom.text = sTrainingButtonRandomNot;
		}
		
		// tk2d text meshes rebuild only on Commit, so each changed label is committed.
		labelButtonBack.Commit ();
		labelTrainingTitle1.Commit ();
		labelTrainingTitle2.Commit ();
		labelTrainingButtonAddSub1.Commit ();
		labelTrainingButtonAddSub2.Commit ();
		labelTrainingButtonAddSub3.Commit ();
		labelTrainingButtonAddSub4.Commit ();
		labelTrainingButtonAddSub5.Commit ();
		labelTrainingButtonAddSub6.Commit ();
		labelTrainingButtonRandom.Commit ();
		labelTrainingButtonStatistic.Commit ();
		labelTrainingButton20Examples.Commit ();
	}
	
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			ButtonExit ();
		}
	}

	/// <summary>
	/// Shared by every number button. It saves the number, which the statistics screen also reads
	/// with a default of 10, then loads MathGame.
	/// </summary>
	void Process (int selectedNumber)
	{
		PlayerPrefs.SetInt ("selectedNumber", selectedNumber);
		Application.LoadLevel ("MathGame");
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
	
	void ButtonRandom10002 ()
	{
		Process (10002);
	}

	/// <summary>
	/// Sends 320 for Mul and 420 for Div; for any other operation nothing is loaded.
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
		Application.LoadLevel ("MathSelectDifficulty");
	}

	void ButtonStats ()
	{
		Application.LoadLevel ("MathStatistic");
	}

	/// <summary>
	/// Flips RandomCases between 0 and 1, and any value other than 0 becomes 0. It then relabels
	/// the toggle and saves the value so Start loads it again; the statistics screen builds its Mul
	/// keys from this DataManager field.
	/// </summary>
	void ButtonRandom ()
	{
		if (dataManager.RandomCases == 0) {
			dataManager.RandomCases = 1;
		} else {
			dataManager.RandomCases = 0;
		}

		if (dataManager.RandomCases == 1) {
			labelTrainingButtonRandom.text = sTrainingButtonRandom;
		} else {
			labelTrainingButtonRandom.text = sTrainingButtonRandomNot;
		}		
		labelTrainingButtonRandom.Commit ();
		PlayerPrefs.SetInt ("RandomCases", dataManager.RandomCases);
	}
	
	/// <summary>
	/// Must run while the panel is still active, since tag lookup skips inactive objects. A scene
	/// without the panel is tolerated.
	/// </summary>
	void HidePanelBuy ()
	{
		PanelBuy = GameObject.FindGameObjectWithTag ("PanelBuy");
		if (PanelBuy != null) {
			PanelBuy.SetActive (false);
		}
	}
	
	void ShowPanelBuy ()
	{
		if (PanelBuy != null) {
			PanelBuy.SetActive (true);
		}
	}
}
