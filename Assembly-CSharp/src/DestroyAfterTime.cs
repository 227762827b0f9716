using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Example script for destroying a GameObject after given time interval expires.
 */
public class DestroyAfterTime : MonoBehaviour {
	//The amount of seconds that this GameObject will wait before destroying itself.
	public float waitTime;
	
	//As soon as we enter the scene, this method (called a coroutine) will start. 
	//It will wait the specified amount of time and then destroy this GameObject.
	IEnumerator Start() {
		//we wait the specified amount of seconds.
		yield return new WaitForSeconds(waitTime);
		
		//and then destroy the object
		Destroy(gameObject);
	}
}
