/*
 * Carries the Russian interface strings, one public field per caption or message. The player adds
 * this component to the DataManager prefab next to EN, and Scenes.Texts fills each field by name
 * from RU.txt. Each field name must therefore match the text before '=' on its line.
 */
using UnityEngine;

/// <summary>
/// Holds the Russian interface text, the counterpart of EN; every field is filled in from the
/// Inspector, not in code.
/// </summary>
public class RU : MonoBehaviour {
	
	public string MainScene_Menu3;
	
	public string labelButtonBack;
	
	public string labelButtonTrainingDiff1;
	public string labelButtonTrainingDiff2;
	public string labelButtonTrainingDiff3;
	public string labelButtonTrainingDiff4;
	public string labelButtonTrainingDiff5;
	
	public string labelButtonNext;
	public string labelButtonContinue;
	
	public string labelLabelAll;
	public string labelLabelGood;
	public string labelLabelError;
	
	public string labelTrainingTitle1;
	
	public string labelTrainingButtonAddSub1;
	public string labelTrainingButtonAddSub2;
	public string labelTrainingButtonAddSub3;
	public string labelTrainingButtonAddSub4;
	public string labelTrainingButtonAddSub5;
	public string labelTrainingButtonAddSub6;
	
	public string labelTrainingButton20Examples;
	public string labelTrainingButtonRandom;
	public string labelTrainingButtonRandomNot;
	
	public string labelTrainingButtonStatistic;
	public string labelTrainingCountError;
	
	public string labelTrainingGoodResult;
	
	public string labelButtonNextExample;
	public string labelButtonOK;
	public string labelButtonEnd;
	
	/// <summary>
	/// These two arrays each take their items from one line split at '|'; every other field gets
	/// its whole value, with \n turned into a line break.
	/// </summary>
	public string[] sGoodMessage;
	public string[] sErrorMessage;
	
	public string labelThreeTitle1;
	public string labelThreeButtonAddSub1;
	public string labelThreeButtonAddSub2;
}
