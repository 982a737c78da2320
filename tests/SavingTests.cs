// A second start of the program with the same preferences file keeps what the first saved.
using GameHost;
using UnityEngine;
using Xunit;

public class SavingTests
{
	[Fact]
	public void ARestartKeepsCoinsHighScoresUnlocksActiveStylesAndUpgrades()
	{
		// The earlier run leaves 50000 coins and an arcade time-attack high score of 150, so a
		// restart has non-default values to keep.
		string prefs = Play.EarlierRun(("money", 50000), ("scoreHighArcadeTimeAttack", 150));
		Play.Start(prefs);
		Play.TapAndWait("bPressStart");
		Play.TapAndWait("bCollection", 2.5f);
		Play.TapAndWait("bCollectionBall", 0.5f);
		Play.TapAndWait("bCollectionNext", 0.5f);
		// As ShopTests shows, BuyG opens the confirmation and BuyCash confirms it, so this pair
		// buys the second ball for 1500.
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Play.TapAndWait("bCollectionBuyCash", 0.5f);
		Play.TapAndWait("bCollectionUpgrade", 0.5f);
		// The Upgrade tab opens at its first entry, so three Nexts reach the fourth upgrade
		// (40000), which raises ballLiveInArcadeOneShotMAX to 4.
		for (int i = 0; i < 3; i++) Play.TapAndWait("bCollectionNext", 0.5f);
		Play.TapAndWait("bCollectionBuyG", 0.5f);
		Play.TapAndWait("bCollectionBuyCash", 0.5f);
		Play.TapAndWait("bCollectionBack", 2);
		Play.TapAndWait("bPlayGame", 1.2f);
		Play.TapAndWait("bChallenge", 1.2f);
		Assert.Equal("Play", Play.Shown("tChallengePlay"));
		Play.TapAndWait("bChallengeBack", 1.2f);
		Play.TapAndWait("bArcade", 1.2f);
		Play.TapAndWait("bArcadeOneShot", 5);
		// Four marks show the four lives that the bought upgrade gives.
		Assert.Equal("XXXX", Play.Shown("arcadeOneShotLive"));
		Round.Clean(4);
		for (int i = 0; i < 4; i++) Round.Miss(1);
		Session.Wait(3);
		int money = GlobalVar.moneyAll;
		// 50000 minus 1500 for the ball and 40000 for the upgrade, plus what this round paid out.
		Assert.Equal(50000 - 1500 - 40000 + 1 * 5 + 1, money);

		// Starting again with the same preferences string stands for relaunching the program.
		Play.Start(prefs);
		Assert.Equal(money, GlobalVar.moneyAll);
		Assert.Equal(1, GlobalVar.highestInArcadeOneShot);
		Assert.Equal(150, GlobalVar.highestInArcadeTimeAttack);
		Assert.Equal("x10000000", GlobalVar.challengeUnlock);
		// Slot 0 is owned by default and slot 1 was bought above.
		Assert.StartsWith("11", PlayerPrefs.GetString("shopBallUnlock"));
		ScriptChangeStyle style = Play.Find<ScriptChangeStyle>("StyleManager");
		Assert.Equal(1, style.ballNum);
		Assert.Equal(style.tBall[1], style.mBall.mainTexture);
		Assert.Equal(4, GlobalVar.ballLiveInArcadeOneShotMAX);
		Play.NoErrors();
	}
}
