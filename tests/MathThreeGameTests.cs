/*
 * Plays fact families in MathThreeGame. Three number tiles, a minus tile and a plus tile are
 * dragged onto the slots A, operation, B and C. Say first moves off any tile sitting on a slot,
 * then places tiles by their labels and presses OK. Complete says each of the family's four facts
 * that is not yet listed, checking that each adds one row. Rows reads the up to four labelExample
 * lines that are shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MathThreeGameTests
{
	static readonly string[] Tiles = { "btnNumber1", "btnNumber2", "btnNumber3", "btnOperationSub", "btnOperationAdd" };
	static readonly string[] Slots = { "objA", "objOperation", "objB", "objC" };

	static Play Families(string button)
	{
		Play play = new Play("MathThreeSelectNumber");
		play.Do("press " + button);
		return play;
	}

	/// <summary>
	/// Clears the slots, drags the tiles showing the four values onto A, operation, B and C, presses OK.
	/// </summary>
	static void Say(Play play, string a, string operation, string b, string c)
	{
		for (int i = 0; i < Tiles.Length; i++)
		{
			// A tile lying on a slot has the slot's exact position. It is moved to x -12, -9, -6,
			// -3 or 0 at y -2, so every slot is freed.
			Vector3 at = GameObject.Find(Tiles[i]).transform.position;
			if (Slots.Any(s => GameObject.Find(s).transform.position == at))
				play.Do("drag " + Tiles[i] + "Label " + (-12 + 3 * i) + ",-2");
		}
		List<string> free = Tiles.ToList();
		string[] values = { a, operation, b, c };
		for (int k = 0; k < 4; k++)
		{
			// The free list keeps one tile from being used twice. In a family such as 1+1=2, the
			// second "1" takes the other tile.
			string tile = free.First(t => play.Shown(t + "Label") == values[k]);
			free.Remove(tile);
			play.Do("drag " + tile + "Label " + Slots[k]);
		}
		play.Do("press ButtonExampleOK");
	}

	static string[] Family(Play play)
	{
		return Enumerable.Range(1, 3).Select(i => play.Shown("btnNumber" + i + "Label")).OrderBy(int.Parse).ToArray();
	}

	static string[] Rows(Play play)
	{
		return Enumerable.Range(1, 4).Select(i => play.Shown("labelExample" + i)).Where(r => r != null).ToArray();
	}

	/// <summary>
	/// Says every fact of the family on the screen, each checked into the next row.
	/// </summary>
	static void Complete(Play play)
	{
		string[] f = Family(play);
		// For a sorted family such as 2, 3, 5 the facts are 2+3=5, 3+2=5, 5-2=3 and 5-3=2.
		string[][] facts = { new[] { f[0], "+", f[1], f[2] }, new[] { f[1], "+", f[0], f[2] }, new[] { f[2], "-", f[0], f[1] }, new[] { f[2], "-", f[1], f[0] } };
		List<string> said = Rows(play).ToList();
		foreach (string[] fact in facts)
		{
			string sentence = fact[0] + " " + fact[1] + " " + fact[2] + " = " + fact[3];
			if (said.Contains(sentence))
				continue;
			Say(play, fact[0], fact[1], fact[2], fact[3]);
			said.Add(sentence);
			// Each new fact appends exactly one row, after the earlier ones.
			Assert.Equal(said, Rows(play));
		}
		// Once all four facts are listed, the OK button is gone.
		Assert.Null(play.Shown("labelButtonOK"));
	}

	[Fact]
	public void EveryFamilyOfTheUpTo10ListIsCompletedToTheEnd()
	{
		Play play = Families("Button10");
		Assert.Equal(new[] { "-", "+" }, new[] { play.Shown("btnOperationSubLabel"), play.Shown("btnOperationAddLabel") });
		Assert.Empty(Rows(play));
		string[] f = Family(play);
		Say(play, f[0], "+", f[1], f[2]);
		Assert.Equal(new[] { f[0] + " + " + f[1] + " = " + f[2] }, Rows(play));
		// Finds which tile went onto slot A, so that the next steps can free that slot.
		string onA = Tiles.First(t => GameObject.Find(t).transform.position == GameObject.Find("objA").transform.position);
		// Dropped near the taken slot A, the tile stays where it was let go; near the freed slot, it snaps on.
		play.Do("drag btnOperationSubLabel -8.5,2.5");
		Assert.True(GameObject.Find("btnOperationSub").transform.position != GameObject.Find("objA").transform.position);
		play.Do("drag " + onA + "Label 0,-5", "drag btnOperationSubLabel -8.5,2.5");
		Assert.True(GameObject.Find("btnOperationSub").transform.position == GameObject.Find("objA").transform.position);
		// The up-to-10 list holds 22 families. After each Next, the rows are empty, OK is back and
		// the number tiles return to x -6, -3 and 0.
		for (int family = 0; family < 22; family++)
		{
			Complete(play);
			Assert.NotNull(play.Shown("labelButtonNextExample"));
			if (family == 21)
				break;
			play.Do("press ButtonNextExample");
			Assert.Empty(Rows(play));
			Assert.NotNull(play.Shown("labelButtonOK"));
			Assert.Equal(new[] { -6f, -3f, 0f }, Tiles.Take(3).Select(t => GameObject.Find(t).transform.position.x).OrderBy(x => x));
		}
		// After the last family, Next reads THE END and leads to StartScene.
		Assert.Equal("THE END", play.Shown("labelButtonNextExample"));
		play.Do("press ButtonNextExample");
		Assert.StartsWith("[StartScene]", play.Last);
	}

	[Fact]
	public void OnlyNewFactsOfTheFamilyAddRowsAndNextWaitsForTheWholeFamily()
	{
		Play play = Families("Button20");
		string[] f = Family(play);
		// Every family of the up-to-20 list checked here has a sum above 10.
		Assert.True(int.Parse(f[2]) > 10);
		// A wrong fact adds no row.
		Say(play, f[0], "-", f[1], f[2]);
		Assert.Empty(Rows(play));
		Say(play, f[0], "+", f[1], f[2]);
		// Repeating a fact that is already listed adds no second row.
		Say(play, f[0], "+", f[1], f[2]);
		Assert.Single(Rows(play));
		// Next does nothing until the family is complete, so the single row stays.
		play.Do("press ButtonNextExample");
		Assert.Single(Rows(play));
		Complete(play);
		play.Do("press ButtonNextExample");
		Assert.Empty(Rows(play));
		Assert.StartsWith("[MathThreeSelectNumber]", play.Do("key Escape"));
	}
}
