using UnityEngine;

/// <summary>
/// Per-element label offset, colour choices and symbol count.
/// </summary>
public class ElementData : MonoBehaviour {
	public float offsetLabelX = 0.0f;
	public float offsetLabelY = 0.0f;
	
	public int [] colorVariant;
	public int symbolCount = 6;
}
