// The rules of GlobalVar's saving, read back through PlayerPrefs from its file.
using System.IO;
using UnityEngine;
using Xunit;

public class SaveRulesTests
{
	[Fact]
	public void FirstLaunchSetsDefaultsOnceAndKeepsLaterChanges()
	{
		// initGameFirst writes its defaults only when none exist: a second call leaves money at 5.
		// The prefs file keeps the value as a quoted string.
		string prefs = Play.Start(toGameplay: false);
		GlobalVar.initGameFirst();
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		Assert.Equal("x00000000", PlayerPrefs.GetString("unlockChallenge"));
		Assert.Equal("1000000", PlayerPrefs.GetString("shopSceneUnlock"));
		PlayerPrefs.SetInt("money", 5);
		GlobalVar.initGameFirst();
		Assert.Equal(5, PlayerPrefs.GetInt("money"));
		Assert.Contains("\"money\":\"5\"", File.ReadAllText(prefs));
	}

	[Fact]
	public void SavegameWritesOnlyTheCurrentChallengesHighScore()
	{
		Play.Start(toGameplay: false);
		GlobalVar.initGameFirst();
		// savegame stores highChallenge only under the key of the current challenge, so the 30 s
		// key stays 0.
		GlobalVar.highChallenge = 42;
		GlobalVar.moneyAll = 77;
		GlobalVar.gamemode = GlobalVar.GameMode.Challenge60sec;
		GlobalVar.savegame();
		Assert.Equal(42, PlayerPrefs.GetInt("scoreHighChallenge60sec"));
		Assert.Equal(0, PlayerPrefs.GetInt("scoreHighChallenge30sec"));
		Assert.Equal(77, PlayerPrefs.GetInt("money"));
		// In One Shot mode highChallenge 99 is not written, so the 60 s high stays 42.
		GlobalVar.highChallenge = 99;
		GlobalVar.gamemode = GlobalVar.GameMode.ArcadeOneShot;
		GlobalVar.savegame();
		Assert.Equal(42, PlayerPrefs.GetInt("scoreHighChallenge60sec"));
	}

	[Fact]
	public void LoadgameTakesTheBestUpgradeTierAndKeepsValuesWithoutUpgrades()
	{
		Play.Start(toGameplay: false);
		GlobalVar.initGameFirst();
		// With no upgrades bought, loadgame keeps the loop scale already set and the hoop speed at
		// 1.0.
		GlobalVar.loopScaleNormal = 1.45f;
		GlobalVar.loadgame();
		Assert.Equal(1.45f, GlobalVar.loopScaleNormal);
		Assert.Equal(1.0f, GlobalVar.hoopSpeedNormal);
		// With both hoop speed tiers bought, the 30 tier wins and speed becomes 0.7. Loop tier 20
		// gives 1.2, and the mode upgrades give four lives and a 40 s bonus.
		PlayerPrefs.SetInt("upgradeHoopSpeed15", 1);
		PlayerPrefs.SetInt("upgradeHoopSpeed30", 1);
		PlayerPrefs.SetInt("upgradeLoopScale20", 1);
		PlayerPrefs.SetInt("upgradeArcadeOneShot", 1);
		PlayerPrefs.SetInt("upgradeArcadeTimeAttack", 1);
		GlobalVar.loadgame();
		Assert.Equal(0.7f, GlobalVar.hoopSpeedNormal);
		Assert.Equal(1.2f, GlobalVar.loopScaleNormal);
		Assert.Equal(4, GlobalVar.ballLiveInArcadeOneShotMAX);
		Assert.Equal(40, GlobalVar.timeInArcadeTimeAttackBONUS);
	}
}
