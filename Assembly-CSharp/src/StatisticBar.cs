using UnityEngine;

/// <summary>
/// One bar of the statistics screen. MathStatistic sets its values; when it starts, its sprite's
/// height scale becomes result, its colour color, and its two text meshes show textX under the bar
/// and textY above it.
/// </summary>
public class StatisticBar : MonoBehaviour {
	
	public string textX;
	public string textY;
	/// <summary>
	/// The bar's height against the best, 0 to 1.
	/// </summary>
	public float result;
	public Color color;
	
	void Start () {
		tk2dSprite bar = GetComponent<tk2dSprite>();
		bar.scale = new Vector3(bar.scale.x, result, bar.scale.z);
		bar.color = color;
		
		// The first text mesh is the one under the bar, the second sits on its top.
		tk2dTextMesh[] labels = GetComponentsInChildren<tk2dTextMesh>();
		labels[0].text = textX;
		labels[0].Commit();
		labels[1].transform.localPosition = new Vector3(0.0f, bar.GetBounds().max.y + 0.5f, -0.1f);
		labels[1].text = textY;
		labels[1].Commit();
	}
}
