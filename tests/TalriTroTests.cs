/*
 * Drives the sample app through a scripted Play session and checks the text it writes for each
 * sample, such as log lines, GUI labels, keyboard requests and phone launcher calls. Each test
 * begins with Sample, which clears the static IAP state, opens the main menu and clicks one
 * sample's button. Later Do calls send more input and return the output that input caused. The
 * last test calls IAPManager and PhoneStore directly to check that initialization runs once and
 * that a purchase follows the answer the store was told to give.
 */
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Phone.Store;
using TalriTro.IAP;
using Xunit;

public class TalriTroTests
{
	static Play Sample(string button)
	{
		// IAPManager is static: each test starts it as a new run of the app would.
		typeof(IAPManager).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Play play = new Play("MainMenu");
		play.Do("click " + button);
		return play;
	}

	[Fact]
	public void InAppPurchasesSampleInitializesWithNoItems()
	{
		Play play = Sample("In app purchases");
		Assert.Contains("log: Successfully initialized IAP system.\n", play.Screen);
		Assert.EndsWith("gui label: Sorry, but this application doesn't have any available purchasable items.\n", play.Last);
	}

	[Fact]
	public void KeyboardSampleAsksTheKeyboardAndShowsWhatWasTyped()
	{
		Play play = Sample("Keyboard");
		Assert.StartsWith("keyboard: Keyboard sample | Please input your text. | \n", play.Do("click Show keyboard"));
		// A second click before anything is typed writes no new keyboard line.
		Assert.DoesNotContain("keyboard:", play.Do("click Show keyboard"));
		Assert.Contains("gui label: hello\n", play.Do("type hello"));
		play.Do("toggle Show input with default text.", "toggle Show input as password box.");
		// With both toggles on, the text typed earlier becomes the default and the password flag
		// is passed on.
		Assert.StartsWith("keyboard: Keyboard sample | Please input your text. | hello | password\n", play.Do("click Show keyboard"));
		Assert.Contains("gui label: world\n", play.Do("type world"));
	}

	[Fact]
	public void EmailComposeHandsOnExactlyTheTypedValuesEvenEmptyOnes()
	{
		Play play = Sample("Email compose task");
		// Empty fields are handed on as empty values, not left out.
		Assert.StartsWith("phone: EmailComposeTask To= Cc= Subject= Body=\n", play.Do("click Send email"));
		play.Do("field 0 ann@mail.example", "field 1 bob@mail.example", "field 2 Hi", "field 3 See you");
		Assert.StartsWith("phone: EmailComposeTask To=ann@mail.example Cc=bob@mail.example Subject=Hi Body=See you\n", play.Do("click Send email"));
	}

	[Fact]
	public void EachLauncherHandsOnTheValuesOnTheScreen()
	{
		Play play = Sample("Marketplace detail task");
		Assert.Contains("gui field 0: 00000000-0000-0000-0000-000000000000\n", play.Last);
		play.Do("field 0 12345");
		Assert.StartsWith("phone: MarketplaceDetailTask ContentIdentifier=12345\n", play.Do("click Open Marketplace application detail"));
		// Each row holds the sample's button, any steps that fill fields, the click that launches,
		// and the expected phone line; for example, the search row runs "field 0 puzzles" before
		// its click.
		string[][] launchers =
		{
			new[] { "Marketplace hub task", "click Open Marketplace hub", "phone: MarketplaceHubTask" },
			new[] { "Marketplace review task", "click Open Marketplace review", "phone: MarketplaceReviewTask" },
			new[] { "Marketplace search task", "field 0 puzzles", "click Open Marketplace search", "phone: MarketplaceSearchTask SearchTerms=puzzles" },
			new[] { "Share link task", "field 1 Our page", "click Share link", "phone: ShareLinkTask LinkUri=http://www.sample-studio.example/ Title=Our page Message=Here is our website: " },
			new[] { "Share status task", "click Share status", "phone: ShareStatusTask Status=I'm trying TalriTro plugin for Unity!" },
			new[] { "Web browser task", "field 0 http://www.other.example/", "click Open web browser", "phone: WebBrowserTask Uri=http://www.other.example/" },
		};
		foreach (string[] launcher in launchers)
		{
			// Escape leaves the previous sample so the next sample's button can be clicked.
			play.Do("key Escape", "click " + launcher[0]);
			// Runs only the middle steps, so for a three-item row such as Share status the loop
			// runs zero times.
			for (int i = 1; i < launcher.Length - 2; i++)
				play.Do(launcher[i]);
			Assert.StartsWith(launcher[launcher.Length - 1] + "\n", play.Do(launcher[launcher.Length - 2]));
		}
	}

	[Fact]
	public void PurchasesGoToTheStoreWhichAnswersUnpaidUnlessATestSaysPaid()
	{
		// A sample other than in-app purchases is opened so that this test's own Initialize is the
		// first one after the reset.
		Sample("Keyboard");
		List<PurchasableItem> items = new List<PurchasableItem> { new PurchasableItem("coins", "$0.99", PurchasableType.Consumable, true) };
		int initialized = 0;
		IAPManager.IAPInitialized += (sender, e) => initialized++;
		IAPManager.Initialize(items);
		// This second Initialize, even with another list, neither raises the event again nor
		// replaces the items.
		IAPManager.Initialize(new List<PurchasableItem>());
		Assert.Equal(1, initialized);
		Assert.Same(items, IAPManager.PurchasableItems);

		List<PurchaseResultEventArgs> results = new List<PurchaseResultEventArgs>();
		IAPManager.ItemPurchased += (sender, e) => results.Add(e);
		IAPManager.PurchaseItem(items[0]);
		// The first purchase got the default unpaid answer; from here the store answers paid, so
		// the second purchase succeeds, and the call after it sets the default back.
		PhoneStore.AnswerPaid(true);
		IAPManager.PurchaseItem(items[0]);
		PhoneStore.AnswerPaid(false);
		Assert.Equal((false, "The store did not complete the purchase of coins."), (results[0].Successful, results[0].ErrorMessage));
		Assert.Same(items[0], results[0].Item);
		Assert.True(results[1].Successful);
	}
}
