/*
 * Walks the menu scenes: the samples list, the operation menu, the Russian language setting, the
 * number menu with its order toggle, its buy panel and store link, and the families menu. It also
 * checks that every later scene keeps finding the first DataManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The buttons appear in this order. Each one's index matches the behaviour name checked in the
	/// loop below.
	/// </summary>
	static readonly string[] Samples = { "In app purchases", "Keyboard", "Email compose task", "Marketplace detail task",
		"Marketplace hub task", "Marketplace review task", "Marketplace search task", "Share link task", "Share status task", "Web browser task" };

	[Fact]
	public void SamplesMenuLoadsEachSampleAndEscapeComesBack()
	{
		Play play = new Play("MainMenu");
		Assert.Equal(Samples.Select(s => "gui button: " + s), play.Last.Split('\n').Where(l => l.StartsWith("gui button")));
		play.Do("click Keyboard");
		// The Keyboard sample shows its label, two toggles that are off, and a button.
		Assert.StartsWith("[SampleScene]\ngui label: Click button to enter text.\ngui toggle off: Show input with default text.\n"
			+ "gui toggle off: Show input as password box.\ngui button: Show keyboard", play.Last);
		Assert.StartsWith("[MainMenu]", play.Do("key Escape"));
		string[] behaviours = { "IAPSample", "KeyboardSample", "EmailComposeSample", "MarketplaceDetailSample", "MarketplaceHubSample",
			"MarketplaceReviewSample", "MarketplaceSearchSample", "ShareLinkSample", "ShareStatusSample", "WebBrowserSample" };
		for (int i = 0; i < Samples.Length; i++)
		{
			play.Do("click " + Samples[i]);
			Assert.StartsWith("[SampleScene]", play.Last);
			// Every sample opens SampleScene, with the main camera carrying the matching Behaviour
			// component.
			Assert.NotNull(Camera.main.gameObject.components.FirstOrDefault(c => c.GetType().Name == behaviours[i] + "Behaviour"));
			play.Do("key Escape");
		}
	}

	[Fact]
	public void OperationMenuShowsItsLabelsAndOpensTheNumberMenu()
	{
		Play play = new Play("MathSelectDifficulty");
		EN en = Play.English;
		// The printed labels show their newlines escaped as "\n".
		Assert.Equal(new[] { en.labelButtonTrainingDiff1, en.labelButtonTrainingDiff2, en.labelButtonTrainingDiff3, en.labelButtonTrainingDiff4, en.labelButtonTrainingDiff5 }
			.Select(t => t.Replace("\n", "\\n")), Enumerable.Range(1, 5).Select(i => play.Shown("labelButtonTrainingDiff" + i)));
		Assert.StartsWith("[MathSelectNumber]", play.Do("press ButtonSub"));
		// The title shows the difficulty 2 label with its newlines replaced by spaces. Subtraction
		// uses MenuAdd, while multiplication uses MenuMul and not MenuAdd.
		Assert.Equal(en.labelButtonTrainingDiff2.Replace('\n', ' '), play.Shown("labelTrainingTitle2"));
		Assert.True(GameObject.Find("MenuAdd") != null);
		Assert.StartsWith("[MathSelectDifficulty]", play.Do("key Escape"));
		play.Do("press ButtonMul");
		Assert.True(GameObject.Find("MenuMul") != null && GameObject.Find("MenuAdd") == null);
		Assert.StartsWith("[MathSelectDifficulty]", play.Do("key Escape"));
		Assert.StartsWith("[StartScene]", play.Do("key Escape"));
	}

	[Fact]
	public void LanguageOneShowsTheRussianTextsOnEveryScreenAfter()
	{
		// Language=1 is reported as an error because DataManager has no such field.
		// LanguageIndex=1 still switches the texts to Russian.
		Play play = new Play("MathSelectDifficulty", "LanguageIndex=1", "Language=1");
		Assert.StartsWith("error: DataManager has no field Language\n", play.Screen);
		RU ru = GameObject.FindGameObjectWithTag("DataManager").GetComponent<RU>();
		Assert.Equal(ru.labelButtonTrainingDiff1.Replace("\n", "\\n"), play.Shown("labelButtonTrainingDiff1"));
		play.Do("press ButtonAdd");
		Assert.Equal((ru.labelTrainingButtonRandom, ru.labelButtonBack), (play.Shown("labelTrainingButtonRandom"), play.Shown("labelButtonBack")));
	}

	[Fact]
	public void NumberMenuKeepsItsOrderChoiceAndOpensItsScreens()
	{
		Play play = new Play("MathSelectDifficulty");
		EN en = Play.English;
		play.Do("press ButtonAdd");
		Assert.Equal(en.labelTrainingButtonRandom, play.Shown("labelTrainingButtonRandom"));
		play.Do("press ButtonRandom");
		Assert.Equal(en.labelTrainingButtonRandomNot, play.Shown("labelTrainingButtonRandom"));
		// The order choice is still there after leaving the number menu and coming back.
		play.Do("key Escape", "press ButtonAdd");
		Assert.Equal(en.labelTrainingButtonRandomNot, play.Shown("labelTrainingButtonRandom"));
		Assert.Null(play.Shown("PanelBuy"));
		play.Do("press ShowPanelBuy");
		// PanelBuy prints only after ShowPanelBuy is pressed.
		Assert.NotNull(play.Shown("PanelBuy"));
		play.Do("press Button7");
		Assert.StartsWith("[MathGame]", play.Last);
		string example = play.Shown("labelA") + play.Shown("labelOperation") + play.Shown("labelB") + "=" + play.Shown("labelC");
		// Addition for 7 hides one operand: either "?+n=7" or "n+?=7".
		Assert.Matches(@"^(\?\+\d+=7|\d+\+\?=7)$", example);
		Assert.StartsWith("[MathSelectNumber]", play.Do("key Escape"));
		Assert.StartsWith("[MathStatistic]", play.Do("press ButtonStats"));
		play.Do("key Escape");
		// Buy prints the store address from Get_URL_STORE, then quits.
		Assert.Equal("url: " + new DataManager().Get_URL_STORE() + "\nquit\n", play.Do("press ButtonBuy"));
	}

	[Fact]
	public void FamiliesMenuOpensAFamilyOfTheUpTo20List()
	{
		Play play = new Play("MathThreeSelectNumber");
		Assert.Equal(Play.English.MainScene_Menu3, play.Shown("labelTrainingTitle1"));
		play.Do("press Button20");
		Assert.StartsWith("[MathThreeGame]", play.Last);
		int[] family = Enumerable.Range(1, 3).Select(i => int.Parse(play.Shown("btnNumber" + i + "Label"))).OrderBy(n => n).ToArray();
		// In the chosen family the two smaller numbers add up to the largest, which lies from 11
		// to 20.
		Assert.True(family[0] + family[1] == family[2] && family[2] > 10 && family[2] <= 20);
		Assert.StartsWith("[MathThreeSelectNumber]", play.Do("key Escape"));
		Assert.StartsWith("[StartScene]", play.Do("key Escape"));
	}

	[Fact]
	public void TheFirstDataManagerIsTheOneEveryLaterSceneFinds()
	{
		Play play = new Play("MathSelectDifficulty");
		GameObject first = GameObject.FindGameObjectWithTag("DataManager");
		// Moves across several scenes and back, then checks that only the first tagged object
		// remains.
		play.Do("press ButtonAdd", "press Button3", "key Escape", "key Escape", "press ButtonDiv", "key Escape");
		Assert.Single(GameObject.FindGameObjectsWithTag("DataManager"));
		Assert.True(GameObject.FindGameObjectWithTag("DataManager") == first);
	}
}
