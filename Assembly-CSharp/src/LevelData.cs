using UnityEngine;

/// <summary>
/// Number of elements on a level, eight by default.
/// </summary>
public class LevelData : MonoBehaviour {
	
	public int elementCount = 8;
}
