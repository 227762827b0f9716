/*
 * Runs one addition-and-subtraction drill scene: the player drags three number tiles and a sign
 * tile into four slots to build an equation, presses OK to check it against the accepted equations
 * for the current number triple, and moves on once every accepted form has been found. Start picks
 * a table by the level saved in PlayerPrefs, shuffles the play order of its rows into randomList
 * and calls ResetAll. Update handles picking, dragging and snapping tiles. ButtonExampleOK reads
 * the slots through setVar and records a hit through setExample, and ButtonNextExample advances
 * IndexExample and calls ResetAll again. All of them find the current row as
 * randomList[IndexExample].
 */
using UnityEngine;

/// <summary>
/// Every table lookup goes through randomList[IndexExample], so sExampleList, sNumberList and
/// randomList must agree in length.
/// </summary>
public class MathThreeGame : MonoBehaviour {

    /// <summary>
    /// Tile being dragged, which is the parent of the clicked collider, or null when nothing is
    /// held; it is cleared on every mouse release.
    /// </summary>
    private GameObject moveObject;
    public GameObject buttonNextExample;
    public GameObject buttonOKExample;
    public tk2dTextMesh labelMessage;
    public tk2dTextMesh labelButtonNext;
    
    /// <summary>
    /// Start-up positions of the five tiles; ResetAll puts the tiles back onto these points,
    /// shuffling which number tile gets which of the first three.
    /// </summary>
    private Vector3 vector_save_btnNumber1;
    private Vector3 vector_save_btnNumber2;
    private Vector3 vector_save_btnNumber3;
    private Vector3 vector_save_btnOperationSub;
    private Vector3 vector_save_btnOperationAdd;
    public GameObject btnNumber1;
    public GameObject btnNumber2;
    public GameObject btnNumber3;
    public GameObject btnOperationSub;
    public GameObject btnOperationAdd;
    public tk2dTextMesh[] labelNumber;
    public GameObject objA;
    public GameObject objB;
    public GameObject objC;
    public GameObject objOperation;
    public tk2dTextMesh[] labelExample;

    /// <summary>
    /// Text read by setVar from the tile sitting in each slot; ButtonExampleOK joins them as "A op
    /// B = C".
    /// </summary>
    public string var_A;
    public string var_B;
    public string var_C;
    public string var_Operation;

    /// <summary>
    /// Accepted equations per row, spaced exactly as ButtonExampleOK builds its string; row i
    /// belongs to the triple in sNumberList row i.
    /// </summary>
    private string[][] sExampleList;
    /// <summary>
    /// Three tile labels per row; a doubled value appears twice so both addends can be placed, e.g.
    /// {"4","4","8"} for "4 + 4 = 8".
    /// </summary>
    private string[][] sNumberList;

    /// <summary>
    /// Set once every accepted equation of the current row has been found; ButtonNextExample does
    /// nothing until then.
    /// </summary>
    private bool isEndCurrentExample;
    /// <summary>
    /// Position in the shuffled play order, not a table row; the row is randomList[IndexExample].
    /// </summary>
    private int IndexExample;
    /// <summary>
    /// Permutation of 0..rowCount-1 built in Start, giving the order in which rows are played.
    /// </summary>
    private int[] randomList;

    /// <summary>
    /// World-space radius within which a dragged tile snaps onto a slot; CheckDist compares with
    /// strict less-than.
    /// </summary>
    private float minDist = 1.5f;

    public GameObject DataManagerPrefab;
    private DataManager dataManager;

    public tk2dTextMesh labelButtonBack;
    public tk2dTextMesh labelThreeTitle1;
    public tk2dTextMesh labelButtonNextExample;
    public tk2dTextMesh labelButtonOK;
    
    // Use this for initialization
    void Start () {
        // Reuses an object tagged DataManager, creating one from the prefab only when none is
        // found.
        GameObject g = GameObject.FindGameObjectWithTag("DataManager");
        if (g == null) {
            g = Instantiate(DataManagerPrefab) as GameObject;
        }
        dataManager = g.GetComponent<DataManager>();

        // LanguageIndex 0 takes texts from the EN component and 1 from RU; any other value leaves
        // the scene's own texts in place, though they are still committed below.
        if (dataManager.LanguageIndex == 0) {
            EN eng = dataManager.GetComponent<EN>();
            labelButtonBack.text = eng.labelButtonBack;
            labelThreeTitle1.text = eng.labelThreeTitle1;
            labelButtonOK.text = eng.labelButtonOK;
            labelButtonNextExample.text = eng.labelButtonNextExample;
        }
        if (dataManager.LanguageIndex == 1) {
            RU rus = dataManager.GetComponent<RU>();
            labelButtonBack.text = rus.labelButtonBack;
            labelThreeTitle1.text = rus.labelThreeTitle1;
            labelButtonOK.text = rus.labelButtonOK;
            labelButtonNextExample.text = rus.labelButtonNextExample;
        }

        // A tk2dTextMesh needs Commit after its text changes to rebuild the displayed mesh.
        labelButtonBack.Commit();
        labelButtonOK.Commit();
        labelButtonNextExample.Commit();
        labelThreeTitle1.Commit();
        

        GameObject layerBackground = GameObject.Find("SpriteBackground");
        tk2dSprite layerBackgroundSprite = layerBackground.GetComponent<tk2dSprite>();
        float ortSize = Camera.main.orthographicSize;
        float wScreen = ortSize * Camera.main.aspect;
        // Scales the background to the camera view: with orthographicSize 5 and aspect 1.5,
        // wScreen is 7.5, so the x scale is 7.5 / 1.3 ≈ 5.77 and y and z are 5.
        layerBackgroundSprite.scale = new Vector3(wScreen / 1.3f, ortSize, Camera.main.orthographicSize);

        GameObject panelUp = GameObject.Find("PanelUp");
        tk2dSprite panelUp_sprite = panelUp.GetComponent<tk2dSprite>();
        panelUp_sprite.scale = new Vector3(wScreen / 1.3f, ortSize, Camera.main.orthographicSize);

        // Captured before any shuffle or drag, so these are the home points ResetAll returns the
        // tiles to.
        vector_save_btnNumber1 = btnNumber1.transform.position;
        vector_save_btnNumber2 = btnNumber2.transform.position;
        vector_save_btnNumber3 = btnNumber3.transform.position;
        vector_save_btnOperationSub = btnOperationSub.transform.position;
        vector_save_btnOperationAdd = btnOperationAdd.transform.position;


        // Key written by MathThreeSelectNumber.Process; with no saved value the 10 table is used.
        // Only the values 10 and 20 have tables below.
        int lvl = PlayerPrefs.GetInt("MathThreeGameSelectedNumber", 10);
        if (lvl == 10) {
            // 22
            sNumberList = new string[][]{
                new string[]{"2","3","5"},
                new string[]{"2","5","7"},
                new string[]{"2","8","10"},
                
                new string[]{"3","4","7"},
                new string[]{"3","6","9"},

                new string[]{"4","4","8"},
                new string[]{"4","6","10"},

                new string[]{"1","2","3"},
                new string[]{"1","4","5"},
                new string[]{"1","6","7"},
                new string[]{"1","8","9"},

                new string[]{"2","4","6"},
                new string[]{"2","6","8"},

                new string[]{"3","3","6"},
                new string[]{"3","5","8"},
                new string[]{"3","7","10"},

                new string[]{"4","5","9"},
                new string[]{"5","5","10"},

                new string[]{"1","3","4"},
                new string[]{"1","5","6"},
                new string[]{"1","7","8"},
                new string[]{"1","9","10"}
     
            };
            // Each row lists every distinct way to write its triple; rows with equal addends have
            // two entries instead of four because swapping the addends gives the same string.
            sExampleList = new string[][] {
                new string[]{ "2 + 3 = 5", "3 + 2 = 5", "5 - 3 = 2", "5 - 2 = 3" },
                new string[]{ "2 + 5 = 7", "5 + 2 = 7", "7 - 2 = 5", "7 - 5 = 2" },
                new string[]{ "2 + 8 = 10", "8 + 2 = 10", "10 - 8 = 2", "10 - 2 = 8" },

                new string[]{ "3 + 4 = 7", "4 + 3 = 7", "7 - 3 = 4", "7 - 4 = 3" },
                new string[]{ "3 + 6 = 9", "6 + 3 = 9", "9 - 3 = 6", "9 - 6 = 3" },

                new string[]{ "4 + 4 = 8", "8 - 4 = 4" },
                new string[]{ "4 + 6 = 10", "6 + 4 = 10", "10 - 4 = 6", "10 - 6 = 4" },

                new string[]{ "1 + 2 = 3", "2 + 1 = 3", "3 - 1 = 2", "3 - 2 = 1" },
                new string[]{ "1 + 4 = 5", "4 + 1 = 5", "5 - 1 = 4", "5 - 4 = 1" },
                new string[]{ "1 + 6 = 7", "6 + 1 = 7", "7 - 1 = 6", "7 - 6 = 1" },
                new string[]{ "1 + 8 = 9", "8 + 1 = 9", "9 - 1 = 8", "9 - 8 = 1" },

                new string[]{ "2 + 4 = 6", "4 + 2 = 6", "6 - 2 = 4", "6 - 4 = 2" },
                new string[]{ "2 + 6 = 8", "6 + 2 = 8", "8 - 2 = 6", "8 - 6 = 2" },

                new string[]{ "3 + 3 = 6" ,"6 - 3 = 3"},
                new string[] {"3 + 5 = 8", "5 + 3 = 8", "8 - 3 = 5", "8 - 5 = 3"},
                new string[] {"3 + 7 = 10", "7 + 3 = 10", "10 - 3 = 7", "10 - 7 = 3"},

                new string[] {"4 + 5 = 9", "5 + 4 = 9", "9 - 5 = 4", "9 - 4 = 5"},
                new string[] {"5 + 5 = 10", "10 - 5 = 5"},

                new string[] {"1 + 3 = 4", "3 + 1 = 4", "4 - 1 = 3", "4 - 3 = 1"},
                new string[] {"1 + 5 = 6", "5 + 1 = 6", "6 - 1 = 5", "6 - 5 = 1"},
                new string[] {"1 + 7 = 8", "7 + 1 = 8", "8 - 1 = 7", "8 - 7 = 1"},
                new string[] {"1 + 9 = 10", "9 + 1 = 10", "10 - 1 = 9", "10 - 9 = 1"},
            };
        }
        // Same layout as the 10 table; here the sum may sit in the middle of a sNumberList row,
        // e.g. {"6","12","6"}, which makes no difference because ResetAll shuffles the number
        // tiles anyway.
        if (lvl == 20) {
            // 30
            sNumberList = new string[][] {
                new string[]{ "2","9","11"},
                new string[]{ "3","8","11"},
                new string[]{ "4","7","11"},
                new string[]{ "5","6","11"},              
                new string[]{ "10","1","11"},

                new string[]{ "3","9","12"},
                new string[]{ "4","8","12"},
                new string[]{ "5","7","12"},
                new string[]{ "6","12","6"},
                new string[]{ "10","2","12"},

                new string[]{ "10","3","13"},
                new string[]{ "9","4","13"},
                new string[]{ "8","5","13"},
                new string[]{ "7","6","13"},

                new string[]{ "10","4","14"},
                new string[]{ "9","5","14"},
                new string[]{ "8","6","14"},
                new string[]{ "7","14","7"},

                new string[]{ "10","5","15"},
                new string[]{ "9","6","15"},
                new string[]{ "8","7","15"},

                new string[]{ "10","6","16"},
                new string[]{ "9","7","16"},
                new string[]{ "8","8","16"},

                new string[]{ "10","7","17"},
                new string[]{ "9","8","17"},

                new string[]{ "10","8","18"},
                new string[]{ "9","9","18"},

                new string[]{ "10","9","19"},

                new string[]{ "10","10","20"}                
            };

            sExampleList = new string[][] {
                new string[]{ "2 + 9 = 11","9 + 2 = 11","11 - 2 = 9","11 - 9 = 2"},
                new string[]{ "3 + 8 = 11","8 + 3 = 11","11 - 8 = 3","11 - 3 = 8"},
                new string[]{ "4 + 7 = 11","7 + 4 = 11","11 - 7 = 4","11 - 4 = 7"},
                new string[]{ "5 + 6 = 11","6 + 5 = 11","11 - 5 = 6","11 - 6 = 5"},
                new string[]{ "10 + 1 = 11","1 + 10 = 11","11 - 10 = 1","11 - 1 = 10"},

                new string[]{ "3 + 9 = 12","9 + 3 = 12","12 - 9 = 3","12 - 3 = 9"},
                new string[]{ "4 + 8 = 12","8 + 4 = 12","12 - 8 = 4","12 - 4 = 8"},
                new string[]{ "5 + 7 = 12","7 + 5 = 12","12 - 7 = 5","12 - 5 = 7"},
                new string[]{ "6 + 6 = 12","12 - 6 = 6"},
                new string[]{ "10 + 2 = 12","2 + 10 = 12","12 - 10 = 2","12 - 2 = 10"},

                new string[]{ "10 + 3 = 13","3 + 10 = 13","13 - 10 = 3","13 - 3 = 10"},
                new string[]{ "9 + 4 = 13","4 + 9 = 13", "13 - 9 = 4","13 - 4 = 9"},
                new string[]{ "8 + 5 = 13","5 + 8 = 13","13 - 8 = 5","13 - 5 = 8"},
                new string[]{ "7 + 6 = 13","6 + 7 = 13","13 - 7 = 6","13 - 6 = 7"},

                new string[]{ "10 + 4 = 14","4 + 10 = 14","14 - 10 = 4","14 - 4 = 10"},
                new string[]{ "9 + 5 = 14","5 + 9 = 14","14 - 9 = 5","14 - 5 = 9"},
                new string[]{ "8 + 6 = 14","6 + 8 = 14","14 - 8 = 6","14 - 6 = 8"},
                new string[]{ "7 + 7 = 14", "14 - 7 = 7"},

                new string[]{ "10 + 5 = 15","5 + 10 = 15","15 - 10 = 5","15 - 5 = 10"},
                new string[]{ "9 + 6 = 15","6 + 9 = 15","15 - 9 = 6","15 - 6 = 9"},
                new string[]{ "8 + 7 = 15","7 + 8 = 15","15 - 8 = 7","15 - 7 = 8"},

                new string[]{ "10 + 6 = 16","6 + 10 = 16","16 - 10 = 6","16 - 6 = 10"},
                new string[]{ "9 + 7 = 16","7 + 9 = 16","16 - 9 = 7","16 - 7 = 9"},
                new string[]{ "8 + 8 = 16","16 - 8 = 8"},

                new string[]{ "10 + 7 = 17","7 + 10 = 17","17 - 10 = 7","17 - 7 = 10"},
                new string[]{ "9 + 8 = 17","8 + 9 = 17","17 - 8 = 9","17 - 9 = 8"},

                new string[]{ "10 + 8 = 18","8 + 10 = 18","18 - 10 = 8","18 - 8 = 10"},
                new string[]{ "9 + 9 = 18","18 - 9 = 9"},

                new string[]{ "10 + 9 = 19","9 + 10 = 19","19 - 10 = 9","19 - 9 = 10"},

                new string[]{ "10 + 10 = 20","20 - 10 = 10"}
            };
        }

        // randomList is sized from sExampleList, so sNumberList must have at least as many rows.
        randomList = new int[sExampleList.Length];

        // Filled with -1 first because the int default 0 is itself a valid row and would make
        // candidate 0 look already taken.
        for (int i = 0; i < sExampleList.Length; i++) {
            randomList[i] = -1;
        }

        // Rejection sampling: draw a row index and keep it only if it is not yet in the list,
        // until every place is filled. For 3 rows, draws 1, 1, 0, 2 give randomList {1, 0, 2}, the
        // second 1 being discarded.
        int filled = 0;
        while (filled < sExampleList.Length) {
            // Random.Range with int arguments excludes the upper bound, so candidate is
            // 0..Length-1.
            int candidate = Random.Range(0, sExampleList.Length);
            bool isExist = false;
            for (int i = 0; i < sExampleList.Length; i++) {
                if (randomList[i] == candidate) {
                    isExist = true;
                    break;
                }
            }
            if (!isExist) {
                randomList[filled] = candidate;
                filled++;
            }
        }

        // Shows the first row and places the tiles; only the OK button is visible until the row is
        // finished.
        ResetAll();
        buttonNextExample.SetActive(false);
        buttonOKExample.SetActive(true);

	}

    /// <summary>
    /// Drag-and-drop on the left mouse button: press picks a tile, hold moves it and snaps it to a
    /// free slot, release drops it.
    /// </summary>
    void Update() {
        //Determine when the object should be used
        if (Input.GetKeyUp(KeyCode.Escape)) {
            ButtonExit();
            // Returns so no drag handling runs in the frame the scene load is requested.
            return;
        }
        // A tile is picked only when none is held, so another press during a drag is ignored.
        if (Input.GetMouseButtonDown(0) && moveObject == null) {
            // Uses the camera on this GameObject, not Camera.main.
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            int mask = 256; // 8'th layer
            // Only colliders on that layer are hit, at any distance; the tag check below narrows
            // the hit to tiles.
            bool hitFound = Physics.Raycast(ray, out hit, Mathf.Infinity, mask);
            if (hitFound && hit.collider != null) {
                if (hit.collider.tag == "ExampleButton" && hit.collider.gameObject.transform.parent != null) {
                    // The collider sits on a child, so the object moved is its parent; a tagged
                    // collider with no parent is ignored.
                    moveObject = hit.collider.gameObject.transform.parent.gameObject;
                }
            }
        }

        if (Input.GetMouseButton(0) && moveObject != null) {
            Vector3 mousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the tile's own z so it stays at its depth while following the mouse in x and
            // y.
            moveObject.transform.position = new Vector3(mousePosition.x, mousePosition.y, moveObject.transform.position.z);

            // Snaps to a slot in range that no tile occupies, tested in the order A, B, C, sign.
            // Because the tile is put back under the mouse at the start of each held frame, a snap
            // lasts only while the cursor stays within range.
            if (CheckDist(moveObject, objA) && checkVar(objA) == false) {
                moveObject.transform.position = objA.transform.position;
            }
            if (CheckDist(moveObject, objB) && checkVar(objB) == false) {
                moveObject.transform.position = objB.transform.position;
            }
            if (CheckDist(moveObject, objC) && checkVar(objC) == false) {
                moveObject.transform.position = objC.transform.position;
            }
            if (CheckDist(moveObject, objOperation) && checkVar(objOperation) == false) {
                moveObject.transform.position = objOperation.transform.position;
            }            
        }

        // On release the tile is placed under the cursor, then snapped to the first free slot in
        // range, playing its Animation if it has one.
        if (Input.GetMouseButtonUp(0)) {
            if (moveObject != null) {
                Vector3 mousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
                moveObject.transform.position = new Vector3(mousePosition.x, mousePosition.y, moveObject.transform.position.z);

                if (CheckDist(moveObject, objA) && checkVar(objA) == false) {
                    moveObject.transform.position = objA.transform.position;
                    Animation anm = moveObject.GetComponent<Animation>();
                    if (anm != null) {
                        anm.Play();
                    }
                    // Clearing moveObject here makes the later CheckDist calls return false
                    // through their null check, so one drop fills at most one slot.
                    moveObject = null;
                }
                if (CheckDist(moveObject, objB) && checkVar(objB) == false) {
                    moveObject.transform.position = objB.transform.position;
                    Animation anm = moveObject.GetComponent<Animation>();
                    if (anm != null) {
                        anm.Play();
                    }
                    moveObject = null;
                }
                if (CheckDist(moveObject, objC) && checkVar(objC) == false) {
                    moveObject.transform.position = objC.transform.position;
                    Animation anm = moveObject.GetComponent<Animation>();
                    if (anm != null) {
                        anm.Play();
                    }
                    moveObject = null;
                }
                if (CheckDist(moveObject, objOperation) && checkVar(objOperation) == false) {
                    moveObject.transform.position = objOperation.transform.position;
                    Animation anm = moveObject.GetComponent<Animation>();
                    if (anm != null) {
                        anm.Play();
                    }
                    moveObject = null;
                }
            }
            // Cleared even when no slot was in range, leaving the tile where it was released.
            moveObject = null;
        }
    }

    /// <summary>
    /// Prepares the current row: empties the found-equation labels, writes the row's numbers onto
    /// the number tiles and returns all five tiles to their home points.
    /// </summary>
    void ResetAll() {
        // clear
        for (int i = 0; i < labelExample.Length; i++) {
            labelExample[i].text = string.Empty;
            labelExample[i].Commit();
        }

        // numbers
        if (sNumberList[randomList[IndexExample]].Length == labelNumber.Length) {
            // Runs only when the row has exactly one entry per number label; otherwise the labels
            // keep their previous texts.
            for (int i = 0; i < labelNumber.Length; i++) {
                labelNumber[i].text = sNumberList[randomList[IndexExample]][i];
                labelNumber[i].Commit();
            }
        }

        // ri 0..5 picks one of the six orderings of the three number tiles over the three home
        // points, case 0 being the original order; e.g. case 2 puts tile 3 on point 1, tile 1 on
        // point 2 and tile 2 on point 3. Both sign tiles go back to their own points in every
        // case.
        int ri = Random.Range(0, 6);
        switch(ri) {
            case 0:
                btnNumber1.transform.position = vector_save_btnNumber1;
                btnNumber2.transform.position = vector_save_btnNumber2;
                btnNumber3.transform.position = vector_save_btnNumber3;
                btnOperationSub.transform.position = vector_save_btnOperationSub;
                btnOperationAdd.transform.position = vector_save_btnOperationAdd;
                break;
            case 1:
                btnNumber2.transform.position = vector_save_btnNumber1;
                btnNumber1.transform.position = vector_save_btnNumber2;
                btnNumber3.transform.position = vector_save_btnNumber3;
                btnOperationSub.transform.position = vector_save_btnOperationSub;
                btnOperationAdd.transform.position = vector_save_btnOperationAdd;
                break;
            case 2:
                btnNumber3.transform.position = vector_save_btnNumber1;
                btnNumber1.transform.position = vector_save_btnNumber2;
                btnNumber2.transform.position = vector_save_btnNumber3;
                btnOperationSub.transform.position = vector_save_btnOperationSub;
                btnOperationAdd.transform.position = vector_save_btnOperationAdd;
                break;
            case 3:
                btnNumber3.transform.position = vector_save_btnNumber1;
                btnNumber2.transform.position = vector_save_btnNumber2;
                btnNumber1.transform.position = vector_save_btnNumber3;
                btnOperationSub.transform.position = vector_save_btnOperationSub;
                btnOperationAdd.transform.position = vector_save_btnOperationAdd;
                break;
            case 4:
                btnNumber2.transform.position = vector_save_btnNumber1;
                btnNumber3.transform.position = vector_save_btnNumber2;
                btnNumber1.transform.position = vector_save_btnNumber3;
                btnOperationSub.transform.position = vector_save_btnOperationSub;
                btnOperationAdd.transform.position = vector_save_btnOperationAdd;
                break;
            case 5:
                btnNumber1.transform.position = vector_save_btnNumber1;
                btnNumber3.transform.position = vector_save_btnNumber2;
                btnNumber2.transform.position = vector_save_btnNumber3;
                btnOperationSub.transform.position = vector_save_btnOperationSub;
                btnOperationAdd.transform.position = vector_save_btnOperationAdd;
                break;
        }
    }

    /// <summary>
    /// Reports whether any of the five tiles sits at the given slot's position (Vector3 equality).
    /// A slot counts as occupied only once a snap has copied its position onto a tile, not when a
    /// tile merely lies near it.
    /// </summary>
    bool checkVar(GameObject btn ) {
        if (btnNumber1.transform.position == btn.transform.position) {
            return true;
        }
        if (btnNumber2.transform.position == btn.transform.position) {
            return true;
        }
        if (btnNumber3.transform.position == btn.transform.position) {
            return true;
        }
        if (btnOperationSub.transform.position == btn.transform.position) {
            return true;
        }
        if (btnOperationAdd.transform.position == btn.transform.position) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Copies the text of the tile's child tk2dTextMesh into the field of whichever slot the tile
    /// sits on, using the same position equality as checkVar; a tile on no slot changes nothing.
    /// </summary>
    void setVar(GameObject btn) {
        if (objOperation.transform.position == btn.transform.position) {
            tk2dTextMesh label = btn.GetComponentInChildren<tk2dTextMesh>();
            if (label) {
                var_Operation = label.text;
            }
        }
        if (objA.transform.position == btn.transform.position) {
            tk2dTextMesh label = btn.GetComponentInChildren<tk2dTextMesh>();
            if (label) {
                var_A = label.text;
            }
        }
        if (objB.transform.position == btn.transform.position) {
            tk2dTextMesh label = btn.GetComponentInChildren<tk2dTextMesh>();
            if (label) {
                var_B = label.text;
            }
        }
        if (objC.transform.position == btn.transform.position) {
            tk2dTextMesh label = btn.GetComponentInChildren<tk2dTextMesh>();
            if (label) {
                var_C = label.text;
            }
        }
    }

    /// <summary>
    /// Checks the equation laid out in the slots. It counts only if it is one of the accepted
    /// strings for the current row and is not already shown; setExample then records it and reports
    /// whether the row is complete.
    /// </summary>
    void ButtonExampleOK() {

        // write example
        setVar(btnOperationSub);
        setVar(btnOperationAdd);
        setVar(btnNumber1);
        setVar(btnNumber2);
        setVar(btnNumber3);

        // All five tiles have been read, so the sign slot holds whichever sign tile was dropped on
        // it. With 3 in A, + in the sign slot, 4 in B and 7 in C this gives "3 + 4 = 7", which
        // must match a table string character for character.
        string s = var_A + " " + var_Operation + " " + var_B + " = " + var_C;
        // Tested for one match only, since the loop stops after the first matching string.
        bool existInLabel = false;
        for (int i = 0; i < sExampleList[randomList[IndexExample]].Length; i++) {
            if (sExampleList[randomList[IndexExample]][i] == s) {
                // check exist in label
                for (int x = 0; x < labelExample.Length; x++) {
                    // Compares with what is already shown so the same equation cannot fill two
                    // labels.
                    if (labelExample[x].text == s) {
                        existInLabel = true;
                        break;
                    }
                }

                if (!existInLabel) {
                    // setExample returns true once every accepted form for this row is shown, e.g.
                    // after the fourth of "3 + 4 = 7", "4 + 3 = 7", "7 - 3 = 4", "7 - 4 = 3".
                    if (setExample(s)) {
                        isEndCurrentExample = true;
                        buttonNextExample.SetActive(true);
                        buttonOKExample.SetActive(false);
                        // On the last row in play order the next button is relabelled, and
                        // ButtonNextExample then leaves the game instead of advancing.
                        if ((IndexExample + 1) == sExampleList.Length) {
                            labelButtonNext.text = "THE END";
                            labelButtonNext.Commit();
                            Debug.Log("THE END");
                        }

                    }
                }

                // Strings in a row are distinct, so nothing after the first match can match again.
                break;
            }
        }
        
    }

    /// <summary>
    /// Writes s into the first empty label, then reports whether the first N labels are all filled,
    /// where N is the number of accepted strings for the current row. labelExample needs at least
    /// as many entries as the longest row (4), since the second loop indexes it up to N-1.
    /// </summary>
    bool setExample(string s) {
        // set to grid
        for (int i = 0; i < labelExample.Length; i++) {
            // Empty text marks a free label; ResetAll empties all of them for each new row.
            if (labelExample[i].text.Length == 0) {
                labelExample[i].text = s;
                labelExample[i].Commit();
                break;
            }
        }
        bool isEndExample = true;
        // Labels fill from the front, so with two accepted strings, as for "4 + 4 = 8", the row is
        // complete once labels 0 and 1 hold text.
        for (int i = 0; i < sExampleList[randomList[IndexExample]].Length; i++) {
            if (labelExample[i].text.Length == 0) {
                isEndExample = false;
                break;
            }
        }
        return isEndExample;
    }

    /// <summary>
    /// True when both objects exist and their positions are less than minDist apart; with minDist
    /// 1.5, a distance of 1.4 snaps and 1.5 does not.
    /// </summary>
    bool CheckDist(GameObject a, GameObject b) {
        if (a != null && b != null) {
            float dist = Vector3.Distance(a.transform.position, b.transform.position);
            if (dist < minDist) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ignored until the current row is finished. Restores the OK button, then either loads the
    /// start scene after the last row or moves to the next shuffled row and redraws it.
    /// </summary>
    void ButtonNextExample() {
        if (isEndCurrentExample) {
            isEndCurrentExample = false;
            buttonNextExample.SetActive(false);
            buttonOKExample.SetActive(true);
            // IndexExample + 1 equal to the row count means the row just finished was the last one
            // in randomList.
            if ((IndexExample + 1) == sExampleList.Length) {
                Application.LoadLevel("StartScene");
                Debug.Log("END GAME");
            } else {
                IndexExample++;
                ResetAll();
            }
        }
    }
    /// <summary>
    /// Returns to the level selection scene; Update also calls it on the Escape key.
    /// </summary>
    void ButtonExit() {
        Application.LoadLevel("MathThreeSelectNumber");
    }

}
