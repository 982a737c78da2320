// The collection shop's tabs, wrapping, buying, upgrades and the Q/W/E keys.
using GameHost;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// These properties look things up again on every access, so they read the objects of the
	/// current run after each Start.
	/// </summary>
	static ScriptChangeStyle Style { get { return Play.Find<ScriptChangeStyle>("StyleManager"); } }
	static tk2dTextMesh Name { get { return Play.Find<tk2dTextMesh>("tCollectionSelectionName"); } }
	static bool BuyShown { get { return Session.Look().Contains("  bCollectionBuyG at"); } }

	/// <summary>
	/// The 2.5 second wait lets the collection screen finish appearing before the tab is tapped.
	/// </summary>
	static void OpenCollection(string tab, string prefs)
	{
		Play.Start(prefs);
		Play.TapAndWait("bPressStart");
		Play.TapAndWait("bCollection", 2.5f);
		Play.TapAndWait(tab, 0.5f);
	}

	[Fact]
	public void BuyingTakesTheGoldUnlocksAndActivatesAndTooLittleGoldDoesNothing()
	{
		// 6500 covers the 1500 ball and then the 4500 first upgrade, leaving 500, which is too
		// little for the 5000 wall.
		OpenCollection("bCollectionBall", Play.EarlierRun(("money", 6500)));
		Play.TapAndWait("bCollectionNext", 0.5f);
		Assert.Equal("Classic Black/White", Name.shownText);
		// A grey name marks a style that is not owned; it turns white once bought.
		Assert.Equal(Color.grey, Name.color);
		Assert.Equal("Buy\n1500 G", Play.Shown("bCollectionBuyG"));
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Assert.Equal("Yes.", Play.Shown("bCollectionBuyCash"));
		// A second BuyG while the confirmation is open cancels it and charges nothing.
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Assert.Equal("Buy\n1500 G", Play.Shown("bCollectionBuyG"));
		Assert.Equal(6500, GlobalVar.moneyAll);
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Play.TapAndWait("bCollectionBuyCash", 0.5f);
		Assert.Equal(5000, GlobalVar.moneyAll);
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		// The default ball, the newly bought one, and the next ball still locked.
		Assert.StartsWith("110", PlayerPrefs.GetString("shopBallUnlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("ballActiveNumber"));
		Assert.Equal(Color.white, Name.color);
		Assert.False(BuyShown);

		Play.TapAndWait("bCollectionUpgrade", 0.5f);
		Assert.Equal("Hoop Slow Lv.1", Name.shownText);
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Play.TapAndWait("bCollectionBuyCash", 0.5f);
		Assert.Equal(500, GlobalVar.moneyAll);
		// 0.85 is the speed that the first hoop-slow level sets.
		Assert.Equal(0.85f, GameObject.Find("HoopRenderAll").GetComponent<Animation>()["Animation7"].speed);

		Play.TapAndWait("bCollectionWall", 0.5f);
		Play.TapAndWait("bCollectionNext", 0.5f);
		Assert.Equal("Buy\n5000 G", Play.Shown("bCollectionBuyG"));
		// With only 500 coins BuyG opens no confirmation, so the label stays the price and BuyCash
		// below buys nothing.
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Assert.Equal("Buy\n5000 G", Play.Shown("bCollectionBuyG"));
		Play.TapAndWait("bCollectionBuyCash", 0.5f);
		Assert.Equal(500, GlobalVar.moneyAll);
		Assert.Equal("1000000", PlayerPrefs.GetString("shopSceneUnlock"));
		Play.NoErrors();
	}

	/// <summary>
	/// A plain start with no purchases: W steps forward, Q steps back, E returns to 0, and Q at 0
	/// stays at 0 instead of wrapping.
	/// </summary>
	[Fact]
	public void QWAndEStepTheBallStyle()
	{
		Play.Start();
		Session.Key(KeyCode.W);
		Session.Key(KeyCode.W);
		Assert.Equal(2, Style.ballNum);
		Session.Key(KeyCode.Q);
		Assert.Equal(Style.tBall[1], Style.mBall.mainTexture);
		Session.Key(KeyCode.E);
		Assert.Equal(0, Style.ballNum);
		Session.Key(KeyCode.Q);
		Assert.Equal(0, Style.ballNum);
		Play.NoErrors();
	}

	[Fact]
	public void NextAndPreviousWrapAtBothEndsOfEveryTab()
	{
		// With null preferences every tab starts with only its first item owned.
		OpenCollection("bCollectionWall", null);
		(string tab, string last)[] tabs =
		{
			("bCollectionWall", "Crocodile Jet"), ("bCollectionHoop", "Assassination Target"),
			("bCollectionBall", "Army March"), ("bCollectionUpgrade", "More Time"),
		};
		string[] first = { "Basic Wall", "Basic Hoop", "Basic Ball", "Hoop Slow Lv.1" };
		for (int i = 0; i < tabs.Length; i++)
		{
			Play.TapAndWait(tabs[i].tab, 0.5f);
			// Previous from the first item wraps to the last one, which is unowned, so it shows
			// grey with a buy button.
			Play.TapAndWait("bCollectionPrevious", 0.5f);
			Assert.Equal(tabs[i].last, Name.shownText);
			Assert.Equal(Color.grey, Name.color);
			Assert.True(BuyShown);
			Play.TapAndWait("bCollectionNext", 0.5f);
			Assert.Equal(first[i], Name.shownText);
		}
		Play.TapAndWait("bCollectionBall", 0.5f);
		Play.TapAndWait("bCollectionPrevious", 0.5f);
		// The last ball costs 3500.
		Assert.Equal("Buy\n3500 G", Play.Shown("bCollectionBuyG"));
		Play.NoErrors();
	}

	[Fact]
	public void EveryUpgradeShowsAsBoughtOnceBoughtAndTakesEffect()
	{
		// 200000 covers all five upgrades (147500 in total) and leaves 52500, as the check at the
		// end expects.
		OpenCollection("bCollectionUpgrade", Play.EarlierRun(("money", 200000)));
		Animation hoop = GameObject.Find("HoopRenderAll").GetComponent<Animation>();
		// The checks follow the order of the upgrades; the first three are successive hoop-slow
		// levels, each slower than the one before.
		System.Func<bool>[] effects =
		{
			() => hoop["Animation1"].speed == 0.85f, () => hoop["Animation1"].speed == 0.7f, () => hoop["Animation1"].speed == 0.55f,
			() => GlobalVar.ballLiveInArcadeOneShotMAX == 4, () => GlobalVar.timeInArcadeTimeAttackBONUS == 40,
		};
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(Color.grey, Name.color);
			Assert.False(effects[i](), GlobalVar.upgradeName[i] + " took effect before it was bought");
			Play.TapAndWait("bCollectionBuyG", 0.5f);
			Play.TapAndWait("bCollectionBuyCash", 0.5f);
			Assert.True(effects[i](), GlobalVar.upgradeName[i] + " took no effect");
			// Stepping away and back reloads the card, so the colour and the buy button show the
			// state after the purchase.
			Play.TapAndWait("bCollectionPrevious", 0.5f);
			Play.TapAndWait("bCollectionNext", 0.5f);
			Assert.Equal(Color.white, Name.color);
			Assert.False(BuyShown, GlobalVar.upgradeName[i] + " is offered again");
			Play.TapAndWait("bCollectionNext", 0.5f);
		}
		Assert.Equal(200000 - 4500 - 18000 - 35000 - 40000 - 50000, GlobalVar.moneyAll);
		Play.NoErrors();
	}
}
