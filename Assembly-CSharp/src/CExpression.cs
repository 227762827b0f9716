/*
 * Holds an expression string and its correct answer on a GameObject, with no behavior.
 */
using UnityEngine;

public class CExpression : MonoBehaviour {
	public string exprStr;
	public int answer;  // правильный ответ
	
}
