/*
 * Level selection screen for the three-number drill: it fits the background and top panel to the
 * camera, sets localized texts, hides the buy panel, and stores the chosen level for MathThreeGame
 * before loading that scene.
 */
using UnityEngine;

public class MathThreeSelectNumber : MonoBehaviour {

    public GameObject DataManagerPrefab;
    private DataManager dataManager;

    public tk2dTextMesh labelButtonBack;
    public tk2dTextMesh labelTrainingTitle1;
    public tk2dTextMesh labelTrainingButtonAddSub1;
    public tk2dTextMesh labelTrainingButtonAddSub2;

    public tk2dSprite[] LevelSprites;

    /// <summary>
    /// Cached by HidePanelBuy, since a tag search only finds active objects and ShowPanelBuy needs
    /// the panel after it has been deactivated.
    /// </summary>
    private GameObject PanelBuy;

    void Start() {
        GameObject layerBackground = GameObject.Find("SpriteBackground");
        tk2dSprite layerBackgroundSprite = layerBackground.GetComponent<tk2dSprite>();
        float ortSize = Camera.main.orthographicSize;
        float wScreen = ortSize * Camera.main.aspect;
        layerBackgroundSprite.scale = new Vector3(wScreen / 1.3f, ortSize, Camera.main.orthographicSize);

        GameObject panelUp = GameObject.Find("PanelUp");
        tk2dSprite panelUp_sprite = panelUp.GetComponent<tk2dSprite>();
        panelUp_sprite.scale = new Vector3(wScreen / 1.3f, ortSize, Camera.main.orthographicSize);

        GameObject g = GameObject.FindGameObjectWithTag("DataManager");
        if (g == null) {
            g = Instantiate(DataManagerPrefab) as GameObject;
        }
        dataManager = g.GetComponent<DataManager>();

        HidePanelBuy();

        // LanguageIndex 0 uses EN and 1 uses RU; other values keep the scene's own texts.
        if (dataManager.LanguageIndex == 0) {
            EN eng = dataManager.GetComponent<EN>();
            labelButtonBack.text = eng.labelButtonBack;
            labelTrainingTitle1.text = eng.MainScene_Menu3;
            labelTrainingButtonAddSub1.text = eng.labelThreeButtonAddSub1;
            labelTrainingButtonAddSub2.text = eng.labelThreeButtonAddSub2;
        }
        if (dataManager.LanguageIndex == 1) {
            RU rus = dataManager.GetComponent<RU>();
            labelButtonBack.text = rus.labelButtonBack;
            labelTrainingTitle1.text = rus.MainScene_Menu3;
            labelTrainingButtonAddSub1.text = rus.labelThreeButtonAddSub1;
            labelTrainingButtonAddSub2.text = rus.labelThreeButtonAddSub2;
        }

        labelButtonBack.Commit();
        labelTrainingTitle1.Commit();
        labelTrainingButtonAddSub1.Commit();
        labelTrainingButtonAddSub2.Commit();


    }

    /// <summary>
    /// Escape returns to the start scene.
    /// </summary>
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            ButtonExit();
        }
    }

    /// <summary>
    /// Saves the level under the key MathThreeGame.Start reads, then loads that scene; only 10 and
    /// 20 have tables there, and those are the values Button10 and Button20 pass.
    /// </summary>
    void Process(int selectedNumber) {
        PlayerPrefs.SetInt("MathThreeGameSelectedNumber", selectedNumber);
        Application.LoadLevel("MathThreeGame");        
    }

    void Button10() {
        Process(10);
    }
    void Button20() {
        Process(20);
    }

    void ButtonExit() {
        Application.LoadLevel("StartScene");
    }

    void HidePanelBuy() {
        PanelBuy = GameObject.FindGameObjectWithTag("PanelBuy");
        if (PanelBuy != null) {
            PanelBuy.SetActive(false);
        }

    }

    /// <summary>
    /// Does nothing if HidePanelBuy found no panel.
    /// </summary>
    void ShowPanelBuy() {
        if (PanelBuy != null) {
            PanelBuy.SetActive(true);
        }
    }
}
