/*
 * Drags this object sideways with the mouse or a single touch, but only while the pointer is over
 * a collider tagged "MoveTag", and keeps x between -56 and 0. Start finds or creates the
 * DataManager and, outside demo mode, restores x from the PlayerPrefs key "posSaveX". In demo mode
 * Update does nothing. After release, moveEnd reuses the last newPos that Update computed, so the
 * object keeps drifting for up to one second.
 */
using UnityEngine;
using System.Collections;

public class MoveObject : MonoBehaviour {
	
	public GameObject DataManagerPrefab;
	private DataManager dataManager;
	
	private Vector3 newPos;
	private Vector2 toucheBegin;
	private float timeout;
	
	/// <summary>
	/// Touch speed scales pixel distances and mouse speed scales axis deltas, and both are
	/// multiplied by frame time.
	/// </summary>
	private float speedTouche = 3f;
	private float speedMouse = 30f;
	
	void Start () 
	{
		GameObject dataManagerObject = GameObject.FindGameObjectWithTag("DataManager");
		
		if (dataManagerObject == null) {
			dataManagerObject = Instantiate(DataManagerPrefab) as GameObject;
		}
		
		dataManager = dataManagerObject.GetComponent<DataManager>();
		
		Application.targetFrameRate = 60;
		
		if (dataManager.isDemo==false) 
		{
			transform.position = new Vector3(PlayerPrefs.GetFloat("posSaveX", 0f), 0f, 0f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (dataManager.isDemo) {
		 	return;
		}
		
		if (Input.GetMouseButton(0)) 
		{
			// get target tag
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			bool isCollider = Physics.Raycast(ray, out hit);
			string hitTag = string.Empty;
			if (isCollider) {
				hitTag = hit.transform.tag;
			}
			
			// if only move tag do can touch
			if (isCollider) {
				if (hitTag != "MoveTag") {
					return;
				}
			} else {
				return;
			}
			
			// set to zero
			newPos = new Vector3(0f, 0f, 0f);
			
			if (Input.touchCount == 1)
			{
				// touche begin
				// get touche begin
				if (Input.touchCount > 0) {
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
		    			toucheBegin = Input.GetTouch(0).position;
		    		}
		    	}
		    	
				if (Input.touchCount > 0) { 
		    		if (Input.GetTouch(0).phase == TouchPhase.Moved) { 
						Vector2 touch = Input.GetTouch(0).deltaPosition;
						// When a Began position was recorded, the first Moved frame measures from
						// it rather than from the per-frame delta. The reset below means later
						// frames use deltas only.
						if (toucheBegin.x != 0 && toucheBegin.y != 0) {
							touch = Input.GetTouch(0).position - toucheBegin;
						}
						
						newPos = new Vector3(touch.x, touch.y, 0) * speedTouche * Time.deltaTime;
						// reset toucheBegin
						toucheBegin = new Vector2(0f, 0f);
					}
				}
			}
			else if (Input.touchCount == 0) {
			
				// Mouse Down
				Vector3 mouse = new Vector3(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"), 0f);
				newPos = mouse * speedMouse * Time.deltaTime;
			}
			else {
				return;
			}
			
			Vector3 posNew = new Vector3(transform.position.x + newPos.x, transform.position.y, transform.position.z);
			// A move that would leave -56..0 is dropped, not clamped: at x=-55, an offset of -2
			// gives -57, so the object stays at -55.
			if (posNew.x >= -56f && posNew.x <= 0)
			{
				transform.position = posNew;
			}
		}
		
		if (Input.GetMouseButtonUp(0)) {
			StartCoroutine("moveEnd");
		}
	}
	
	IEnumerator moveEnd() 
	{
		timeout = 1f;
		while (true) 
		{
			// if mouse down
			if (Input.GetMouseButton(0)) {
				break;
			}
			
			timeout -= Time.deltaTime;
			if (timeout < 0f) {
				break;
			}
			
			// Each frame adds the last offset plus a small rightward push: with newPos.x=0.3 and
			// deltaTime 0.016, x grows by 0.308.
			Vector3 posNew = new Vector3(transform.position.x + newPos.x + 0.5f * Time.deltaTime, transform.position.y, transform.position.z);
			if (posNew.x >= -56f && posNew.x <= 0)
			{
				transform.position = posNew;
			}
			
			yield return null;
		}
	}
	
}
