/*
 * Lets the player pick an arithmetic operation. Start sizes the background and top panel to the
 * camera, finds or creates the DataManager, and fills the five operation buttons and headings by
 * LanguageIndex. Each operation button stores its code under "selectedOperation" and loads
 * MathSelectNumber, while Escape or the back button returns to StartScene.
 */
using UnityEngine;

public class MathSelectDifficulty : MonoBehaviour
{
	public GameObject DataManagerPrefab;
	private DataManager dataManager;
	public tk2dTextMesh labelButtonTrainingDiff1;
	public tk2dTextMesh labelButtonTrainingDiff2;
	public tk2dTextMesh labelButtonTrainingDiff3;
	public tk2dTextMesh labelButtonTrainingDiff4;
	public tk2dTextMesh labelButtonTrainingDiff5;
	public tk2dTextMesh labelButtonBack;
	public tk2dTextMesh labelTrainingTitle1;

	void Start ()
	{
		GameObject goBackground = GameObject.Find ("SpriteBackground");
		tk2dSprite spriteBackground = goBackground.GetComponent<tk2dSprite> ();
		float h = Camera.main.orthographicSize;
		float w = h * Camera.main.aspect;
		spriteBackground.scale = new Vector3 (w / 1.3f, h, Camera.main.orthographicSize);

		GameObject goBlue = GameObject.Find ("PanelUp");
		tk2dSprite spriteBlue = goBlue.GetComponent<tk2dSprite> ();
		spriteBlue.scale = new Vector3 (w / 1.3f, h, Camera.main.orthographicSize);

		// Tag lookup comes first so an existing DataManager is shared. The prefab copy is made
		// only when none is found, and the language checks below need it.
		GameObject go = GameObject.FindGameObjectWithTag ("DataManager");
		if (go == null) {
			go = Instantiate (DataManagerPrefab) as GameObject;
		}
		dataManager = go.GetComponent<DataManager> ();

		// Only indexes 0 and 1 are handled. With any other index the labels keep their scene text
		// but are still committed.
		if (dataManager.LanguageIndex == 0) {
			EN en = dataManager.GetComponent<EN> ();
			
			labelButtonTrainingDiff1.text = en.labelButtonTrainingDiff1;
			labelButtonTrainingDiff2.text = en.labelButtonTrainingDiff2;
			labelButtonTrainingDiff3.text = en.labelButtonTrainingDiff3;
			labelButtonTrainingDiff4.text = en.labelButtonTrainingDiff4;
			labelButtonTrainingDiff5.text = en.labelButtonTrainingDiff5;
			labelButtonBack.text = en.labelButtonBack;
			labelTrainingTitle1.text = en.labelTrainingTitle1;
		}
		if (dataManager.LanguageIndex == 1) {
			RU ru = dataManager.GetComponent<RU> ();
			
			labelButtonTrainingDiff1.text = ru.labelButtonTrainingDiff1;
			labelButtonTrainingDiff2.text = ru.labelButtonTrainingDiff2;
			labelButtonTrainingDiff3.text = ru.labelButtonTrainingDiff3;
			labelButtonTrainingDiff4.text = ru.labelButtonTrainingDiff4;
			labelButtonTrainingDiff5.text = ru.labelButtonTrainingDiff5;
			labelButtonBack.text = ru.labelButtonBack;
			labelTrainingTitle1.text = ru.labelTrainingTitle1;
		}

		labelButtonTrainingDiff1.Commit ();
		labelButtonTrainingDiff2.Commit ();
		labelButtonTrainingDiff3.Commit ();
		labelButtonTrainingDiff4.Commit ();
		labelButtonTrainingDiff5.Commit ();
		labelButtonBack.Commit ();
		labelTrainingTitle1.Commit ();
	}
	
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			ButtonExit ();
		}
	}

	/// <summary>
	/// The codes stored by these handlers (Add, AddSub, Sub, Mul, Div) are the exact strings the
	/// selection and statistics screens compare against. Renaming one here breaks their menu and
	/// title choice.
	/// </summary>
	void ButtonAdd ()
	{
		PlayerPrefs.SetString ("selectedOperation", "Add");
		Application.LoadLevel ("MathSelectNumber");
	}

	void ButtonAddSub ()
	{
		PlayerPrefs.SetString ("selectedOperation", "AddSub");
		Application.LoadLevel ("MathSelectNumber");
	}

	void ButtonSub ()
	{
		PlayerPrefs.SetString ("selectedOperation", "Sub");
		Application.LoadLevel ("MathSelectNumber");
	}

	void ButtonMul ()
	{
		PlayerPrefs.SetString ("selectedOperation", "Mul");
		Application.LoadLevel ("MathSelectNumber");
	}

	void ButtonDiv ()
	{
		PlayerPrefs.SetString ("selectedOperation", "Div");
		Application.LoadLevel ("MathSelectNumber");
	}

	void ButtonExit ()
	{
		Application.LoadLevel ("StartScene");
	}
}
