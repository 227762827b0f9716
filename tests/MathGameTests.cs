/*
 * Drives the arithmetic trainer from the operation menu through the number menu into MathGame,
 * then checks the examples, answer tiles, messages, saved results and statistic bars. The helpers
 * read the printed screen. Hidden finds the empty slot, Answer works out the missing number from
 * the other two and the sign, and Solve drags that number onto the slot and presses OK. PlayAll
 * loops for as long as the last screen is MathGame. Each saved session is a PlayerPrefs string
 * under a key such as DataResultNumberAdd3Index0.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MathGameTests
{
	/// <summary>
	/// For example, ("Add", "3") presses ButtonAdd and then Button3.
	/// </summary>
	static Play Session(string operation, string number)
	{
		Play play = new Play("MathSelectDifficulty");
		play.Do("press Button" + operation, "press Button" + number);
		return play;
	}

	/// <summary>
	/// The hidden slot, A, B or C: the one showing "?", or cleared by a tile over it.
	/// </summary>
	static string Hidden(Play play)
	{
		// A tile dropped on a slot removes that label's line, so a null label also marks the slot
		// as hidden.
		return new[] { "A", "B", "C" }.First(x => play.Shown("label" + x) == null || play.Shown("label" + x) == "?");
	}

	/// <summary>
	/// The hidden number of the example on the screen.
	/// </summary>
	static int Answer(Play play)
	{
		string hidden = Hidden(play);
		// The hidden slot is forced back to "?", because a tile lying on it would otherwise show a
		// number there.
		string a = hidden == "A" ? "?" : play.Shown("labelA"), b = hidden == "B" ? "?" : play.Shown("labelB"), c = hidden == "C" ? "?" : play.Shown("labelC");
		Func<string, int> n = int.Parse;
		// Each case solves a op b = c for its hidden side. For example, "?-3=4" gives 3+4 = 7, and
		// "6+?=9" gives 9-6 = 3. Division shows as ':' and falls to default.
		switch (play.Shown("labelOperation"))
		{
			case "+": return a == "?" ? n(c) - n(b) : b == "?" ? n(c) - n(a) : n(a) + n(b);
			case "-": return a == "?" ? n(b) + n(c) : b == "?" ? n(a) - n(c) : n(a) - n(b);
			case "*": return a == "?" ? n(c) / n(b) : b == "?" ? n(c) / n(a) : n(a) * n(b);
			default: return a == "?" ? n(b) * n(c) : b == "?" ? n(a) / n(c) : n(a) / n(b);
		}
	}

	static string Example(Play play)
	{
		return play.Shown("labelA") + play.Shown("labelOperation") + play.Shown("labelB") + "=" + play.Shown("labelC");
	}

	/// <summary>
	/// Drags the right tile onto the hidden slot.
	/// </summary>
	static void Solve(Play play)
	{
		// Tiles are dragged by their number onto the slot object named "obj" plus the letter.
		play.Do("drag " + Answer(play) + " obj" + Hidden(play), "press ButtonExampleOK");
	}

	[Fact]
	public void ASessionOfAdd3IsPlayedAndSaved()
	{
		Play play = Session("Add", "3");
		EN en = Play.English;
		// The eight strings are the four pairs that sum to 3 (1+2, 2+1, 0+3, 3+0), each with
		// either operand hidden.
		Assert.Contains(Example(play), new[] { "?+2=3", "1+?=3", "?+1=3", "2+?=3", "?+3=3", "0+?=3", "?+0=3", "3+?=3" });
		// The answer tiles are the eleven numbers 0 to 10, in order.
		Assert.Equal(Enumerable.Range(0, 11).Select(i => "labelNumber: " + i), play.Last.Split('\n').Where(l => l.StartsWith("labelNumber")));
		string first = Example(play);
		// The Next label stays hidden, and pressing Next leaves the same example, until it is
		// solved.
		Assert.Null(play.Shown("labelButtonNextExample"));
		play.Do("press ButtonNextExample");
		Assert.Equal(first, Example(play));
		// The right number dropped away from the slot, at 0,-2, gets no message.
		play.Do("drag " + Answer(play) + " 0,-2", "press ButtonExampleOK");
		Assert.Null(play.Shown("labelMessage"));
		// A wrong tile on the slot brings an error message, and the "?" disappears from the
		// printed example.
		play.Do("drag " + (Answer(play) + 1) + " ?", "press ButtonExampleOK");
		Assert.Contains(play.Shown("labelMessage"), en.sErrorMessage);
		Assert.Equal(first.Replace("?", ""), Example(play));
		// A session has four examples. After each of the first three, Next shows and the new tiles
		// sit at y -6. After the fourth, the button reads the end label.
		for (int i = 0; i < 4; i++)
		{
			Solve(play);
			Assert.Contains(play.Shown("labelMessage"), en.sGoodMessage);
			if (i < 3)
			{
				Assert.Equal(en.labelButtonNextExample, play.Shown("labelButtonNextExample"));
				play.Do("press ButtonNextExample");
				Assert.Null(play.Shown("labelMessage"));
				Assert.NotEqual(first, Example(play));
				Assert.All(Play.All<tk2dButton>().Where(t => t.name == "ButtonNumber(Clone)"), t => Assert.Equal(-6f, t.transform.position.y));
			}
		}
		Assert.Equal(en.labelButtonEnd, play.Shown("labelButtonNextExample"));
		Assert.Null(play.Shown("labelButtonOK"));
		string saved = PlayerPrefs.GetString("DataResultNumberAdd3Index0");
		// The saved value is dd.MM.yyyy, a newline and h:mm, then a number, then 1. The 1 matches
		// the single wrong drag made above.
		Assert.Matches(@"^\d\d\.\d\d\.\d{4}\n\d{1,2}:\d\d\|[0-9.]+\|1\|$", saved);
		Assert.StartsWith("[MathSelectNumber]", play.Do("press ButtonNextExample"));
		play.Do("press Button3");
		for (int i = 0; i < 4; i++)
		{
			Solve(play);
			play.Do("press ButtonNextExample");
		}
		// A second session is saved under Index1 and does not overwrite Index0.
		Assert.True(PlayerPrefs.HasKey("DataResultNumberAdd3Index1"));
	}

	/// <summary>
	/// Plays the whole session: each example is checked, solved (the right message must show) and left.
	/// </summary>
	static void PlayAll(Play play, Action<string> check)
	{
		while (play.Last.StartsWith("[MathGame]"))
		{
			check(Example(play));
			Solve(play);
			Assert.Contains(play.Shown("labelMessage"), Play.English.sGoodMessage);
			play.Do("press ButtonNextExample");
		}
	}

	static StatisticBar[] Bars()
	{
		return Play.All<StatisticBar>().OrderBy(b => b.transform.position.x).ToArray();
	}

	[Fact]
	public void StatisticsShowTimeAndMistakeBarsOfTheNewestSessions()
	{
		Play play = Session("Add", "3");
		// Leaving the game with Escape saves nothing.
		play.Do("key Escape");
		Assert.False(PlayerPrefs.HasKey("DataResultNumberAdd3Index0"));
		play.Do("press Button3", "wait 3");
		string wrong = Example(play);
		play.Do("drag " + (Answer(play) + 1) + " ?", "press ButtonExampleOK");
		PlayAll(play, e => { });
		play.Do("press Button3");
		PlayAll(play, e => { });
		// Two sessions give four bars, ordered by x. Each session gets a time bar, then a mistake
		// bar. The session with one mistake comes first.
		play.Do("press ButtonStats");
		Assert.StartsWith("[MathStatistic]", play.Last);
		StatisticBar[] bars = Bars();
		Assert.Equal(4, bars.Length);
		Assert.Equal(new[] { "1", "0" }, new[] { bars[1].textY, bars[3].textY });
		// A mistake bar's sprite height is 1 for one mistake and 0 for none. A time bar's height
		// equals its result.
		Assert.Equal(new[] { 1f, 0f }, new[] { bars[1].GetComponent<tk2dSprite>().scale.y, bars[3].GetComponent<tk2dSprite>().scale.y });
		Assert.True(bars[0].result < 1f && bars[2].result == 1f && bars[0].GetComponent<tk2dSprite>().scale.y == bars[0].result);
		Assert.Matches(@"^\d\d\.\d\d\.\d{4}\n\d{1,2}:\d\d$", bars[0].textX);
		Assert.Matches(@"^0:\d+$", bars[0].textY);
		Assert.Contains("labelX: " + bars[0].textX.Replace("\n", "\\n"), play.Last);
		Assert.Contains("labelY: " + bars[0].textY, play.Last);

		for (int i = 2; i < 7; i++)
			PlayerPrefs.SetString("DataResultNumberAdd3Index" + i, "01.01.2026\n9:00|" + (60 + i) + "|" + i + "|");
		play.Do("key Escape", "press ButtonStats");
		// Only five time bars show, for Index2 to Index6. The time prints as unpadded
		// minutes:seconds, so 62 becomes "1:2".
		Assert.Equal(new[] { "1:2", "1:3", "1:4", "1:5", "1:6" }, Bars().Where((b, i) => i % 2 == 0).Select(b => b.textY));
		play.Do("press Button4");
		// The statistics for 4 have no saved sessions, so no bars show.
		Assert.Empty(Bars());
		Assert.StartsWith("[MathSelectNumber]", play.Do("key Escape"));
	}

	[Theory]
	[InlineData("Sub", "15", "A")]
	[InlineData("Mul", "7", "AB")]
	[InlineData("Div", "4", "AB")]
	[InlineData("Mul", "RandomMulDiv20", "C")]
	[InlineData("Div", "RandomMulDiv20", "A")]
	public void SomeNumbersAreNeverHidden(string operation, string number, string neverHidden)
	{
		Play play = Session(operation, number);
		// The example is split into its three numbers to find the hidden slot's letter. For
		// example, "3*?=21" becomes "3*?+21", then ["3","?","21"], which gives index 1 and so "B".
		PlayAll(play, example => Assert.DoesNotContain("ABC"[example.Replace("=", "+").Split('+', '-', '*', ':').ToList().IndexOf("?")], neverHidden));
	}

	[Theory]
	[InlineData("Random1000")]
	[InlineData("Random10000")]
	[InlineData("Random10001")]
	public void TheLargeAddSubPoolsHideANumberOfAtMostTen(string pool)
	{
		Play play = Session("AddSub", pool);
		int examples = 0;
		// Each pool session has exactly 20 examples, and every hidden number lies between 0 and
		// 10.
		PlayAll(play, example => { Assert.InRange(Answer(play), 0, 10); examples++; });
		Assert.Equal(20, examples);
	}

	[Fact]
	public void ListedOrderKeepsTheTablesOrderAndMulSavesUnderItsOwnKey()
	{
		Play play = new Play("MathSelectDifficulty");
		// ButtonRandom switches addition to the listed order, so the four examples follow the
		// table 1+2, 2+1, 0+3, 3+0.
		play.Do("press ButtonAdd", "press ButtonRandom", "press Button3");
		string[] shown = new string[4];
		int i = 0;
		PlayAll(play, example => shown[i++] = example);
		string[] listed = { "1+2=3", "2+1=3", "0+3=3", "3+0=3" };
		for (int k = 0; k < 4; k++)
			Assert.Matches("^" + Regex.Escape(shown[k]).Replace("\\?", "\\d+") + "$", listed[k]);
		play.Do("key Escape", "press ButtonMul", "press Button7");
		// In listed order the Mul 7 tiles run 7, 14, ... 70 in sequence.
		Assert.Equal(Enumerable.Range(1, 10).Select(k => (7 * k).ToString()), Tiles().Select(t => t.Item1));
		PlayAll(play, e => { });
		// A listed-order Mul session is saved under a key containing NotRandomCases.
		Assert.True(PlayerPrefs.HasKey("DataResultNumberMulNotRandomCases7Index0"));
		play.Do("press ButtonStats");
		Assert.Equal(2, Bars().Length);
	}

	static Tuple<string, string>[] Tiles()
	{
		// Pairs each answer tile's text with the message name it sends.
		return Play.All<tk2dButton>().Where(b => b.gameObject.name == "ButtonNumber(Clone)")
			.Select(b => Tuple.Create(b.GetComponentInChildren<tk2dTextMesh>().text, b.messageName)).ToArray();
	}

	[Fact]
	public void AShuffledMulTableShufflesItsTilesLabelAndMessageAlike()
	{
		Session("Mul", "7");
		Tuple<string, string>[] tiles = Tiles();
		// When shuffled, the tiles sort back to 7..70 but are not shown in that order. Each tile's
		// message is still "Button" plus its own label.
		Assert.Equal(Enumerable.Range(1, 10).Select(k => (7 * k).ToString()), tiles.Select(t => t.Item1).OrderBy(int.Parse));
		Assert.NotEqual(Enumerable.Range(1, 10).Select(k => (7 * k).ToString()), tiles.Select(t => t.Item1));
		Assert.All(tiles, t => Assert.Equal("Button" + t.Item1, t.Item2));
	}
}
