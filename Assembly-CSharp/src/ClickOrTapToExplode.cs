using UnityEngine;

//Add this component which allows you to spawn an explosion via tap
//of an object
[RequireComponent (typeof (Collider))]
public class ClickOrTapToExplode : MonoBehaviour {
	void Update () {
		foreach( Touch touch in Input.touches ){
            if( touch.phase != TouchPhase.Began ){
                continue;
            }

            Ray ray = Camera.main.ScreenPointToRay( touch.position );
            RaycastHit hit;
            if( !Physics.Raycast( ray, out hit ) ){
                continue;
            }

            if( hit.collider != collider ){
                continue;
            }
			
            StartExplosion();
            // Return after the first matching tap so the object explodes only once, since Destroy
            // takes effect at the end of the frame.
            return;
        }
	}
	
	void StartExplosion(){
		// Sent before Destroy, so this object and its children still receive Explode.
		BroadcastMessage("Explode");
		Destroy(gameObject);
	}
}
