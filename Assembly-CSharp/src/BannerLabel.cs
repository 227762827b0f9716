/*
 * Makes a label blink. Start caches the text mesh and starts BannerUpdate, which loops forever
 * between opaque and transparent white.
 */
using UnityEngine;

public class BannerLabel : MonoBehaviour {
	private tk2dTextMesh label;
	// Use this for initialization
	void Start () {
		label = GetComponent<tk2dTextMesh>();
		StartCoroutine("BannerUpdate");
		return;
	}
	System.Collections.IEnumerator BannerUpdate()
	{
		while(true)
		{
			label.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			label.Commit();
			// Random.Range with floats includes both ends, so the label shows for 5 to 15 seconds
			// before it hides for one second.
			yield return new WaitForSeconds(Random.Range(5.0f, 15.0f));
			
			label.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			label.Commit();
			yield return new WaitForSeconds(1.0f);
		}		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
