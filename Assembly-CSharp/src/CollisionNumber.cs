/*
 * Makes the object's BoxCollider a trigger on the first frame one is found. The trigger callback
 * does nothing.
 */
using UnityEngine;

public class CollisionNumber : MonoBehaviour {
	
	private bool isInit;
	private GameObject triggerObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Retried every frame until a BoxCollider exists, then set once to a centered 1×1×0.4 box.
		if(isInit == false)
		{
			BoxCollider collider = gameObject.GetComponent<BoxCollider>();
			if(collider)
			{
				collider.isTrigger = true;
				collider.center = new Vector3(0.0f,0.0f,0.0f);
				collider.size = new Vector3(1,1,0.4f);
				
				isInit = true;
			}
	    	
		}
		
		if(triggerObject != null)
		{
		}
	}
	void OnTriggerEnter( Collider myTrigger )
	{
		return;
	}
}
