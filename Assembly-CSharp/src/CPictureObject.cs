/*
 * Keeps the state of one picture element: its color, label position, example text, answer and
 * counters.
 */
using UnityEngine;

public class CPictureObject : MonoBehaviour {
	public int colorIndex;
    public bool isBusy;
	public Vector2 labelPoint;
	public int symbolCount;
	public string strExample;
	public int answer;
	public int tagLabel;
	public int StatusFilled;
	public string sImageName;
	public tk2dSprite imageSprite;
	public tk2dTextMesh labelExample;
	
	public int prGood;
	public int prError;
	public int[] colorVariant;
    
	/// <summary>
	/// Resets every scalar field and sets the image name. answer becomes -1, which no non-negative
	/// answer can equal. imageSprite, labelExample and colorVariant are left untouched.
	/// </summary>
	public void Init( string strImageName)
	{
		isBusy = false;
	    colorIndex = 0;
	    symbolCount = 0;
	    labelPoint = new Vector2(0.0f, 0.0f);
	    strExample = string.Empty;
	    tagLabel = 0;
	    StatusFilled = 0;
	    sImageName = strImageName;
	    prGood = 0;
	    prError = 0;
	    answer = -1;
	}
	
}
