/*
 * Holds a color index, an answer, a point and a color on a GameObject, with no behavior.
 */
using UnityEngine;

public class CColorPicture : MonoBehaviour {
	public int colorIndex;
	public int answer;
	
	public Vector2 point = new Vector2(0.0f, 0.0f);
	public Color cColor3B = new Color(0.0f,0.0f,0.0f);
}
