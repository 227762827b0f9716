/*
 * Checks that an instantiated DataManager sets its ranges and operations from its difficulty, and
 * that one copy outlives a level load. Wake resets the engine, builds a tagged prefab with a
 * preset difficulty and answerMax, and returns the clone's component. Parallel runs are turned off
 * because every test resets and drives the same engine.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataManagerTests
{
	/// <summary>
	/// answerMax is preset to 7 so a test can tell whether waking overwrote it. Difficulty 1 keeps
	/// the 7.
	/// </summary>
	static DataManager Wake(int difficulty)
	{
		// Clears objects left by an earlier test so tag lookups see only this one.
		Engine.Reset();
		GameObject prefab = new GameObject("DataManagerPrefab");
		Engine.MakePrefab(prefab);
		prefab.tag = "DataManager";
		DataManager values = prefab.AddComponent<DataManager>();
		values.DifficultyCoeff = difficulty;
		values.answerMax = 7;
		// The fields read afterwards come from the instantiated clone, not from the prefab.
		return ((GameObject)Object.Instantiate(prefab)).GetComponent<DataManager>();
	}

	/// <summary>
	/// Difficulty 2 allows only addition up to 10. Each higher row adds one operation, and from 4
	/// the maximum rises to 20. valueMin and countOperation are always 1.
	/// </summary>
	[Theory]
	[InlineData(2, 10, 10, true, false, false, false)]
	[InlineData(3, 10, 10, true, true, false, false)]
	[InlineData(4, 20, 20, true, true, true, false)]
	[InlineData(5, 20, 20, true, true, true, true)]
	public void WakingSetsTheLevelsRangesAndOperations(int difficulty, int answerMax, int valueMax, bool add, bool sub, bool mul, bool div)
	{
		DataManager dataManager = Wake(difficulty);
		Assert.Equal((answerMax, 1, valueMax, 1), (dataManager.answerMax, dataManager.valueMin, dataManager.valueMax, dataManager.countOperation));
		Assert.Equal((add, sub, mul, div), (dataManager.isAdd, dataManager.isSub, dataManager.isMult, dataManager.isDiv));
	}

	[Fact]
	public void DifficultyOneKeepsTheFieldsAndTheCopySurvivesALevelLoad()
	{
		DataManager dataManager = Wake(1);
		Assert.Equal((7, 0, false), (dataManager.answerMax, dataManager.valueMax, dataManager.isAdd));
		// After the load exactly one tagged object remains, and it is the same clone.
		Engine.Load("Other");
		Assert.Single(GameObject.FindGameObjectsWithTag("DataManager"));
		Assert.True(GameObject.FindGameObjectWithTag("DataManager") == dataManager.gameObject);
	}
}
