/*
 * Tests the paint-by-number levels and the level strip. Seven colour buttons carry distinct
 * answers, and each region needs the colour whose label equals its answer. Pick presses the button
 * showing an answer, and Finish scribbles the right colour on every region not yet marked
 * StatusFilled 1. Strokes drags horizontal lines across region 1 to test how much coverage counts.
 * countGood, countBad and StatusFilled (1 right, 2 wrong) record the outcome, and the totals are
 * saved to PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintTests
{
	static Paint Level()
	{
		return Play.All<Paint>().Single();
	}

	static DataManager Data()
	{
		return Play.All<DataManager>().Single();
	}

	/// <summary>
	/// Picks the colour button whose label shows that answer.
	/// </summary>
	static void Pick(Play play, int answer)
	{
		// Buttons are numbered from 1. n is the first one whose label equals the answer.
		int n = Enumerable.Range(1, 7).First(i => play.Shown("labelSpriteColor" + i) == answer.ToString());
		play.Do("press buttonSetColor" + n);
	}

	static int[] Colours(Play play)
	{
		return Enumerable.Range(1, 7).Select(i => int.Parse(play.Shown("labelSpriteColor" + i))).ToArray();
	}

	static void Finish(Play play)
	{
		Paint paint = Level();
		// Regions filled wrongly, with StatusFilled 2, are painted again; only right ones are
		// skipped.
		for (int i = 0; i < paint.arrPict.Length; i++)
		{
			if (paint.arrPict[i].StatusFilled == 1)
				continue;
			Pick(play, paint.arrPict[i].answer);
			play.Do("scribble Element" + (i + 1));
		}
	}

	/// <summary>
	/// Horizontal strokes across region 1 (box 3.6 by 3.6 at -6, 3.7), at these heights from its centre.
	/// </summary>
	static void Strokes(Play play, params float[] heights)
	{
		foreach (float y in heights)
			play.Do(FormattableString.Invariant($"drag -7.8,{3.7f + y} -4.2,{3.7f + y}"));
	}

	[Fact]
	public void ALevelIsPaintedRegionByRegionAndItsResultSaved()
	{
		Play play = new Play("Level1");
		Paint paint = Level();
		int[] colours = Colours(play);
		// The colour labels are seven distinct numbers from 1 to 10, and every region's answer is
		// among them. At the default difficulty each region's label shows the answer itself.
		Assert.Equal(7, colours.Distinct().Count());
		Assert.All(colours, c => Assert.InRange(c, 1, 10));
		Assert.Equal(paint.arrPict.Select(p => "labelExample: " + p.answer), play.Last.Split('\n').Where(l => l.StartsWith("labelExample")));
		Assert.All(paint.arrPict, p => Assert.Contains(p.answer, colours));

		CPictureObject region = paint.arrPict[1];
		Pick(play, colours.First(c => c != region.answer));
		play.Do("scribble Element2");
		// The wrong colour counts one bad and sets status 2. The region takes that colour but
		// keeps its label.
		Assert.Equal((1, 0, 2), (paint.countBad, paint.countGood, region.StatusFilled));
		Assert.Equal(paint.buttonSpriteColors[Array.IndexOf(colours, colours.First(c => c != region.answer))].color, region.imageSprite.color);
		Assert.Equal(region.answer.ToString(), region.labelExample.shownText);
		Pick(play, region.answer);
		play.Do("scribble Element2");
		// The right colour afterwards adds a good, sets status 1 and clears the label. The bad
		// count stays 1.
		Assert.Equal((1, 1, 1), (paint.countBad, paint.countGood, region.StatusFilled));
		Assert.Equal(paint.buttonSpriteColors[Array.IndexOf(colours, region.answer)].color, region.imageSprite.color);
		Assert.Equal(string.Empty, region.labelExample.shownText);

		Finish(play);
		EN en = Play.English;
		Assert.Equal(new[] { en.labelLabelGood, "8", en.labelLabelError, "1" },
			new[] { play.Shown("labelLabelGood"), play.Shown("labelGood"), play.Shown("labelLabelError"), play.Shown("labelBad") });
		Assert.Matches(@"^\d\d\.\d\d\.\d{4}$", PlayerPrefs.GetString("PaintDataResultNumberDATE_TIME11"));
		// Level1 ends with 8 good and 1 bad, saved under keys ending in 11 alongside the date.
		Assert.Equal(new[] { 8, 1, 8 }, new[] { "GOOD", "BAD", "ALL" }.Select(k => PlayerPrefs.GetInt("PaintDataResultNumber" + k + "11", -1)));
		play.Do("press ButtonClose");
		Assert.Null(play.Shown("labelLabelGood"));
		Assert.StartsWith("[SelectLevel]", play.Do("press ButtonExit"));
	}

	[Fact]
	public void NextLevelFollowsTheLevelsAndTheDemoEndsAtThree()
	{
		Play play = new Play("Level1");
		Finish(play);
		// Next goes from Level1 to Level2, wraps from 20 back to Level1, and in demo mode at level
		// 3 goes to SelectLevel. Escape in a level also returns to SelectLevel.
		Assert.StartsWith("[Level2]", play.Do("press ButtonNextLevel"));
		Data().currentLevel = 20;
		Finish(play);
		Assert.StartsWith("[Level1]", play.Do("press ButtonNextLevel"));
		Data().currentLevel = 3;
		Data().isDemo = true;
		Finish(play);
		Assert.StartsWith("[SelectLevel]", play.Do("press ButtonNextLevel"));
		play = new Play("Level1");
		Assert.StartsWith("[SelectLevel]", play.Do("key Escape"));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void EachDifficultysTableGivesEveryRegionAnExampleOfItsColoursAnswer(int difficulty)
	{
		// The difficulty is set when the scene starts. Each region's "a op b" is computed, with
		// integer division, and must equal both its answer and the colour label at colorIndex - 1.
		Play play = new Play("Level1", "DifficultyCoeff=" + difficulty);
		Paint paint = Level();
		int[] colours = Colours(play);
		Assert.Equal(7, colours.Distinct().Count());
		foreach (CPictureObject region in paint.arrPict)
		{
			string[] parts = region.labelExample.shownText.Split(' ');
			int a = int.Parse(parts[0]), b = int.Parse(parts[2]);
			int value = parts[1] == "+" ? a + b : parts[1] == "-" ? a - b : parts[1] == "*" ? a * b : a / b;
			Assert.Equal(region.answer, value);
			Assert.Equal(colours[region.colorIndex - 1], value);
		}
	}

	[Fact]
	public void AStrokeScoresOnlyOverSeventyPercentAndItsStampsWaitTillThen()
	{
		Play play = new Play("Level1");
		Paint paint = Level();
		Pick(play, paint.arrPict[0].answer);
		Strokes(play, -1.6f, -0.8f, 0f);
		// Below the threshold nothing is scored, and the brush stamps tagged BrushTexture stay on
		// screen.
		Assert.Equal((0, 0), (paint.countGood, paint.countBad));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("BrushTexture"));
		// Three strokes reach 6 of the 9 rows of sample points (67%); a fourth makes it 8 of 9.
		Strokes(play, 0.8f);
		Assert.Equal(1, paint.countGood);
		// Scoring the region removes its stamps.
		Assert.Empty(GameObject.FindGameObjectsWithTag("BrushTexture"));

		Pick(play, paint.arrPict.Select(p => p.answer).First(a => a != paint.arrPict[0].answer));
		// Scribbling another colour on a region that is already filled right changes nothing.
		play.Do("scribble Element1");
		Assert.Equal((1, 0, 1), (paint.countGood, paint.countBad, paint.arrPict[0].StatusFilled));
		play.Do("press ButtonRubber");
		Assert.Empty(GameObject.FindGameObjectsWithTag("BrushTexture"));

		// A region with no opaque sample point is not filled by a stroke on another region.
		paint.arrPict[1].imageSprite.GetCurrentSpriteDef().material.mainTexture = new Texture2D(8, 8, new Color(1f, 1f, 1f, 0f));
		Pick(play, paint.arrPict[2].answer);
		play.Do("scribble Element3");
		// Only region 3 is filled, so the good count becomes 2.
		Assert.Equal((2, 0, 0, 1), (paint.countGood, paint.countBad, paint.arrPict[1].StatusFilled, paint.arrPict[2].StatusFilled));
	}

	[Fact]
	public void TheBrushReachGrowsWithTheBrush()
	{
		Play play = new Play("Level1");
		Paint paint = Level();
		Pick(play, paint.arrPict[0].answer);
		// With the default brush, strokes 0.9 above and below the centre do not score.
		Strokes(play, -0.9f, 0.9f);
		Assert.Equal(0, paint.countGood);
		play.Do("press buttonSetBrush2");
		Assert.Equal(1, paint.BrushXIndex);
		// After buttonSetBrush2 (BrushXIndex 1), one more stroke at 0.9 is enough to fill the
		// region.
		Strokes(play, 0.9f);
		Assert.Equal(1, paint.countGood);
	}
}

public class LevelStripTests
{
	static float X()
	{
		// The strip is found by its MoveTag tag.
		return GameObject.FindGameObjectWithTag("MoveTag").transform.position.x;
	}

	[Fact]
	public void TheStripStartsAtTheSavedXAndDragsLeftWithinItsBounds()
	{
		Play play = new Play("SelectLevel");
		Assert.Equal(0f, X());
		// A drag at y 8 leaves the strip where it is.
		play.Do("drag 0,8 -1,8", "wait 1");
		Assert.Equal(0f, X());
		// The position saved under posSaveX is restored when the scene loads.
		PlayerPrefs.SetFloat("posSaveX", -20f);
		Application.LoadLevel("SelectLevel");
		play.Do("wait 0.02");
		Assert.Equal(-20f, X());
		play.Do("drag 0,0 -2,0");
		float released = X();
		Assert.True(released < -20f);
		play.Do("wait 0.5");
		Assert.True(X() < released);
		float coasting = X();
		play.Do("wait 1");
		float stopped = X();
		Assert.True(stopped <= coasting);
		// A 2-unit drag moves it about 2.9 units while held and 14 more coasting.
		Assert.InRange(stopped, -38f, -35f);
		play.Do("wait 1");
		Assert.Equal(stopped, X());
		play.Do("drag 0,0 -5,0", "wait 2");
		// Whichever way it is dragged, the strip stays between x -56 and 0.
		Assert.InRange(X(), -56f, 0f);
		play.Do("drag 0,0 10,0", "wait 2");
		Assert.InRange(X(), -56f, 0f);
	}

	[Fact]
	public void InDemoModeTheStripStaysPut()
	{
		Play play = new Play("SelectLevel");
		Play.All<DataManager>().Single().isDemo = true;
		// Demo mode is switched on after the scene starts, and the strip still ignores a drag.
		play.Do("drag LevelStrip -1,0", "wait 1");
		Assert.Equal(0f, X());
	}
}
