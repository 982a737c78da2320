// The more-games list, the promotion screen, sharing, cash packs, the 2D Toolkit controls.
using System;
using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

public class MoreGamesTests
{
	/// <summary>
	/// The two icons differ only in their last byte, so comparing a slot's texture data tells which
	/// file it was loaded from.
	/// </summary>
	static readonly byte[] IconA = { 0x89, 0x50, 0x4e, 0x47, 1 }, IconB = { 0x89, 0x50, 0x4e, 0x47, 2 };

	/// <summary>Writes an ad feed of the given games (name first) with two icon files, and points the game at it.</summary>
	static string Feed(params string[] names)
	{
		// Each call gets its own folder under the temp path, named with a fresh GUID, so feeds of
		// different calls never share files.
		string dir = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(Path.Combine(dir, "a.png"), IconA);
		File.WriteAllBytes(Path.Combine(dir, "b.png"), IconB);
		// Each line has four fields split by '|': name, description, link, icon path. The words
		// "newline" and "Price" mark where the description splits and the price begins. Index i
		// sets the price digit, the link's end and the icon: i = 1 gives $0.19, a link ending /1
		// and b.png, while even indexes take a.png.
		string[] lines = names.Select((n, i) => n + "|" + n + " is fun newlinefor all Price$0." + i + "9|http://store.example/" + i + "|" + Path.Combine(dir, i % 2 == 0 ? "a.png" : "b.png")).ToArray();
		string feed = Path.Combine(dir, "feed.txt");
		File.WriteAllLines(feed, lines);
		return feed;
	}

	static void StartWithFeed(string feed)
	{
		Play.Start(feed: feed);
		Play.TapAndWait("bPressStart");
	}

	/// <summary>
	/// The list counts as shown when the screen dump holds a GameName: entry.
	/// </summary>
	static bool ListShown { get { return Session.Look().Contains("GameName:"); } }

	[Fact]
	public void MoreGamesListsTheFeedsOtherGamesScrollsOpensLinksAndHides()
	{
		// The first entry is this game's own product name, so the list must leave it out. Slot 0
		// then holds feed index 1: Space Golf at $0.19 with b.png.
		StartWithFeed(Feed(Scenes.ProductName, "Space Golf", "Tiny Farm", "Robot Race", "Puzzle Box"));
		Play.TapAndWait("bMoreGame");
		MoreGameObject[] slots = UnityEngine.Object.FindObjectsOfType(typeof(MoreGameObject)).Cast<MoreGameObject>().ToArray();
		Assert.Equal(new[] { "Space Golf", "Tiny Farm", "Robot Race", "Puzzle Box" }, slots.Select(s => s.GameName.shownText));
		Assert.Equal("Space Golf is fun ", slots[0].GameDiscribe1.shownText);
		Assert.Equal("for all ", slots[0].GameDiscribe2.shownText);
		Assert.Equal("$0.19", slots[0].priceText.shownText);
		Assert.Equal(IconB, slots[0].GameICon.renderer.material.mainTexture.data);
		Assert.Equal(IconA, slots[1].GameICon.renderer.material.mainTexture.data);
		// Only part of the list fits at first: the third game is on screen, the fourth only after
		// scrolling.
		string look = Session.Look();
		Assert.Contains("Robot Race", look);
		Assert.DoesNotContain("Puzzle Box", look);

		// Get It on the first slot opens the link of feed index 1.
		Play.TapAndWait("bGetIt", 0.5f);
		Assert.Contains("Application.OpenURL: http://store.example/1", Engine.Log);
		Transform list = GameObject.Find("objectMainSlot").transform;
		float before = list.localPosition.x;
		// A 100 px swipe over ten frames must move the list's x down by more than 2.
		Session.Swipe(300, 100, 400, 100, 10 / 60f);
		Assert.True(list.localPosition.x < before - 2, "the list did not scroll");
		// Long fast swipes carry the list to either end, bringing first the last game and then the
		// first one into view.
		Session.Swipe(100, 100, 900, 100, 8 / 60f);
		Assert.Contains("Puzzle Box", Session.Look());
		Session.Swipe(900, 100, 100, 100, 8 / 60f);
		Assert.Contains("Space Golf", Session.Look());
		// Escape hides the list.
		Session.Key(KeyCode.Escape);
		Session.Wait(0.5f);
		Assert.False(ListShown);
		Play.NoErrors();
	}

	[Fact]
	public void WithoutAFeedTheListAsksToCheckTheConnection()
	{
		// With no feed the list shows only the connection message, with its line breaks kept.
		StartWithFeed(null);
		Play.TapAndWait("bMoreGame");
		Assert.Equal("Please verify your \ninternet connection and \ntry again later", Play.Shown("DiscribtionText"));
		Assert.Contains("DiscribtionText:", Session.Look());
		Play.NoErrors();
	}

	[Fact]
	public void PromotionShowsTheFirstOtherGameAndGetItOpensItsLink()
	{
		// The promotion shows the first entry that isn't this game, here index 0 with a.png. After
		// Get It the panel closes, and a second open request doesn't bring it back.
		StartWithFeed(Feed("Space Golf", "Tiny Farm"));
		Session.Send("NagScreenTrigger", "OpenNagScreen");
		Session.Wait(0.5f);
		Assert.Equal(IconA, Play.Find<NagScreenManager>("NagScreenManager").nagScreenPic.renderer.material.mainTexture.data);
		Play.TapAndWait("bNagGetIt", 0.5f);
		Assert.Contains("Application.OpenURL: http://store.example/0", Engine.Log);
		Assert.DoesNotContain("bNagGetIt", Session.Look());
		Session.Send("NagScreenTrigger", "OpenNagScreen");
		Session.Wait(0.5f);
		Assert.DoesNotContain("bNagGetIt", Session.Look());

		// Starting again with this game's name first makes the promotion take index 1, with b.png
		// and the /1 link.
		StartWithFeed(Feed(Scenes.ProductName, "Tiny Farm"));
		Session.Send("NagScreenTrigger", "OpenNagScreen");
		Session.Wait(0.5f);
		Assert.Equal(IconB, Play.Find<NagScreenManager>("NagScreenManager").nagScreenPic.renderer.material.mainTexture.data);
		Play.TapAndWait("bNagGetIt", 0.5f);
		Assert.Contains("Application.OpenURL: http://store.example/1", Engine.Log);
		Play.NoErrors();
	}

	[Fact]
	public void SharingTheResultFailsAndRetryAndExitComeBack()
	{
		// While sharing runs the result buttons are hidden; with nobody signed in it fails within
		// about a second and both buttons come back.
		Round.OneShotToResult();
		Play.TapAndWait("bFacebook", 0.4f);
		Assert.DoesNotContain("bResultRetry", Session.Look());
		Session.Wait(1);
		Assert.Contains("[share] nobody is signed in: sharing failed", Engine.Log);
		string look = Session.Look();
		Assert.Contains("bResultRetry", look);
		Assert.Contains("bResultExit", look);
		Play.NoErrors();
	}

	[Fact]
	public void CashPacksAddNothingUnpaidAndTheirGoldWhenPaid()
	{
		// The boosts leave 500 gold, and unpaid the 0.99 pack adds nothing.
		Round.Begin("bArcade", "bArcadeOneShot");
		Round.BoostUntilTheCashPanel();
		Play.TapAndWait("b0.99", 0.5f);
		Assert.Equal(500, GlobalVar.moneyAll);
		try
		{
			// Paid mode is on only inside the try, and the finally turns it off so later tests
			// start unpaid. Paid, the 0.99 pack adds 4500 (500 to 5000) and the 9.99 pack adds
			// 100000, saved as 105000.
			InAppBilling.SetPaidForTest(true);
			Play.TapAndWait("b0.99", 0.5f);
			Assert.Equal(5000, GlobalVar.moneyAll);
			Play.TapAndWait("b9.99", 0.5f);
			Assert.Equal(105000, PlayerPrefs.GetInt("money"));
		}
		finally { InAppBilling.SetPaidForTest(false); }
		Play.NoErrors();
	}

	[Fact]
	public void ToolkitControlsChangeSpriteAndScaleAndSendTheirMessageOnlyOnThem()
	{
		StartWithFeed(Feed("Space Golf", "Tiny Farm"));
		// Taps on the switch open and close the list, while SetON only changes its state and
		// leaves the list closed.
		SwitchTK2D toggle = Play.Find<SwitchTK2D>("bMoreGamesSwitch");
		Play.TapAndWait("bMoreGamesSwitch", 0.5f);
		Assert.True(toggle.On);
		Assert.True(ListShown);
		Play.TapAndWait("bMoreGamesSwitch", 0.5f);
		Assert.False(toggle.On);
		Assert.False(ListShown);
		toggle.SetON(true);
		Assert.True(toggle.On);
		Assert.False(ListShown);

		Play.TapAndWait("bMoreGame", 1);
		GameObject getIt = GameObject.Find("bGetIt");
		tk2dSprite sprite = getIt.GetComponent<tk2dSprite>();
		// Pressing on the button shows sprite 1 at scale 1.1. Releasing away from it restores
		// sprite 0 and scale 1 and opens no link.
		Vector3 at = Session.ScreenPoint(getIt).Value;
		Session.Press(at.x, at.y);
		Session.Wait(0.3f);
		Assert.Equal(1, sprite.spriteId);
		Assert.Equal(1.1f, getIt.transform.localScale.x, 0.001f);
		Session.Release(480, 600);
		Session.Wait(0.3f);
		Assert.Equal(0, sprite.spriteId);
		Assert.Equal(1f, getIt.transform.localScale.x, 0.001f);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Application.OpenURL"));
		// A full tap on the button opens feed index 0's link.
		Play.TapAndWait("bGetIt", 0.3f);
		Assert.Contains("Application.OpenURL: http://store.example/0", Engine.Log);
		Play.TapAndWait("bMoreGamesClose", 0.5f);
		Assert.False(ListShown);
		Play.NoErrors();
	}
}
