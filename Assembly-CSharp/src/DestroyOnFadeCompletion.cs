/*
 * Destroys this GameObject as soon as its FadeCompleted method is called.
 */
using UnityEngine;
public class DestroyOnFadeCompletion : MonoBehaviour {
    void FadeCompleted(){
        Destroy( gameObject );
    }
}
