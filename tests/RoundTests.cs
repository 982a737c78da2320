// Training with its skills, the arcade modes, the challenges, pause and result, boost.
using GameHost;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static ScriptControl Control { get { return Camera.main.GetComponent<ScriptControl>(); } }
	static Transform Loop { get { return GameObject.Find("LOOP").transform; } }

	[Fact]
	public void TrainingScoresCleanAndRimShotsAndSkillsWaitForTheirCooldown()
	{
		// Page 6 is the page of a round in play, and the hoop's Start animation stands at time 0.
		Round.Begin("bTraining", "bTrainingStanding");
		Assert.Equal(6, GlobalVar.page);
		Assert.Equal(0, GameObject.Find("AniHoop").animation["Start"].time);
		// Clean scores 3, rim 2 and a miss nothing, so the score is 5 after 3 balls. Accuracy 2 of
		// 3 shows as 66%, not 67%.
		Round.Clean();
		Assert.Equal("3", Play.Shown("trainingScore"));
		Round.Rim();
		Round.Miss();
		Assert.Equal("5", Play.Shown("trainingScore"));
		Assert.Equal("3", Play.Shown("trainingBall"));
		Assert.Equal("66%", Play.Shown("trainingAcc"));

		// Skill 1 at the very start leaves the loop at 1. After 15 s more it grows the loop to 1.5
		// for 10 s, and an immediate second use is refused again.
		Play.TapAndWait("bSkill1", 0.5f);
		Assert.Equal(1f, Loop.localScale.x);
		Session.Wait(15);
		Play.TapAndWait("bSkill1", 0.5f);
		Assert.Equal(1.5f, Loop.localScale.x);
		Session.Wait(10);
		Assert.Equal(1f, Loop.localScale.x);
		Play.TapAndWait("bSkill1", 0.5f);
		Assert.Equal(1f, Loop.localScale.x);

		// Skill 2 slows the hoop's Animation3 to a quarter speed for 10 s.
		Play.TapAndWait("bSkill2", 0.5f);
		Assert.Equal(0.25f, GameObject.Find("HoopRenderAll").GetComponent<Animation>()["Animation3"].speed);
		Session.Wait(10);
		Assert.Equal(1f, GameObject.Find("HoopRenderAll").GetComponent<Animation>()["Animation3"].speed);

		// After 25 s more, skill 3 must steer even a weak swipe. Index 3 of the control's
		// basketball array is the fourth ball, after the three shot earlier, and over 90 frames it
		// must pass within 0.3 of the net.
		Session.Wait(25);
		Play.TapAndWait("bSkill3", 0.5f);
		Session.Swipe(480, 100, 480, 200, 0.2f);
		GameObject ball = ((GameObject[])Play.Field(Control, "basketball"))[3];
		Vector3 net = GameObject.Find("NET").transform.position;
		float nearest = float.MaxValue;
		for (int i = 0; i < 90; i++)
		{
			Session.Frames(1);
			nearest = System.Math.Min(nearest, (ball.transform.position - net).magnitude);
		}
		Assert.True(nearest < 0.3f, "the ball passed " + nearest + " from the net");
		Play.NoErrors();
	}

	[Fact]
	public void ArcadeOneShotClearsStagesAndEndsWithGameOverRewardAndSavedHighScore()
	{
		Round.Begin("bArcade", "bArcadeOneShot");
		// Lives show as one X each, starting at three; a miss removes one.
		Assert.Equal("XXX", Play.Shown("arcadeOneShotLive"));
		Round.Miss(0.5f);
		Assert.Equal("XX", Play.Shown("arcadeOneShotLive"));
		// A clean basket shows Nice, raises the player count to 1 and refills the lives to three.
		Round.Clean(2.2f);
		Assert.Equal("Nice", Play.Shown("tShow1"));
		Session.Wait(2);
		Assert.Equal("1", Play.Shown("arcadeOneShotPlayer"));
		Assert.Equal("XXX", Play.Shown("arcadeOneShotLive"));
		Round.Clean(0.5f);
		Session.Wait(2);
		Assert.Equal("Perfect", Play.Shown("tShow1"));
		Session.Wait(2);
		// Three misses end the round: Game Over, then the result adds 12 to the starting 1000
		// gold, saves it and saves a high score of 2.
		for (int i = 0; i < 3; i++) Round.Miss(1);
		Session.Wait(2.5f);
		Assert.Equal("Game Over", Play.Shown("tShow1"));
		Session.Wait(3);
		Assert.Equal("One Shot", Play.Shown("tvResultGameModeType"));
		Assert.Equal("+12", Play.Shown("tvResultMoneyGot"));
		Assert.Equal(1012, GlobalVar.moneyAll);
		Assert.Equal(2, PlayerPrefs.GetInt("scoreHighArcadeOneShot"));
		Assert.Equal(1012, PlayerPrefs.GetInt("money"));
		Assert.Contains("bResultRetry", Session.Look());
		Play.NoErrors();
	}

	[Fact]
	public void TimeAttackClockRunsFromTheFirstShotAndStagesAddBonusTimeUntilTheResult()
	{
		// The clock still reads 30 after 3 s, since it starts only with the first shot.
		Round.Begin("bArcade", "bArcadeTimeAttack");
		Session.Wait(3);
		Assert.Equal("30", Play.Shown("arcadeTimeAttackTime"));
		// Nine clean shots make 27 points and clear a stage. One second later the next target
		// reads 50, and the clock stands 19 s above its earlier value.
		for (int i = 0; i < 9; i++) Round.Clean(2);
		Assert.Equal(27, GlobalVar.playerInArcadeTimeAttack);
		float before = GlobalVar.timeInArcadeTimeAttack;
		Session.Wait(1);
		Assert.Equal("50", Play.Shown("arcadeTimeAttackNext"));
		Assert.Equal(before + 19, GlobalVar.timeInArcadeTimeAttack, 0.01f);
		while (GlobalVar.playerInArcadeTimeAttack < 100) Round.Clean(2);
		Session.Wait(1);
		Assert.Equal("Yo, Hot Shot!", Play.Shown("tShow1"));
		Session.Wait(7);
		// Waiting 60 s after a miss lets the clock reach 0. The reward then equals the score, and
		// both the money and the high score are saved.
		Round.Miss(60);
		Assert.Equal("0", Play.Shown("arcadeTimeAttackTime"));
		Assert.Equal("Time Attack", Play.Shown("tvResultGameModeType"));
		int score = GlobalVar.playerInArcadeTimeAttack;
		Assert.Equal("+" + score, Play.Shown("tvResultMoneyGot"));
		Assert.Equal(1000 + score, PlayerPrefs.GetInt("money"));
		Assert.Equal(score, PlayerPrefs.GetInt("scoreHighArcadeTimeAttack"));
		Play.NoErrors();
	}

	/// <summary>
	/// Slots count from 1 and each Next tap moves one slot, so slot 7 takes six taps.
	/// </summary>
	static void ChooseChallenge(int slot)
	{
		for (int i = 1; i < slot; i++) Play.TapAndWait("bChallengeNext", 0.4f);
		Assert.Equal(slot, GlobalVar.indexChoidInMenuChallenge);
	}

	[Fact]
	public void ALockedChallengeRefusesPlay()
	{
		// A null mode stops Begin at the challenge menu. With fresh preferences the first slot is
		// locked, and Play keeps page 5 with no mode set.
		Round.Begin("bChallenge", null);
		Assert.Equal("Locked", Play.Shown("tChallengePlay"));
		Assert.Contains("Got Score > 100", Play.Shown("tChallengeUnlockMessage"));
		Play.TapAndWait("bChallengePlay");
		Assert.Equal(5, GlobalVar.page);
		Assert.Equal(GlobalVar.GameMode.NotPlay, GlobalVar.gamemode);
		Play.NoErrors();
	}

	[Fact]
	public void WallChallengeCountsOnlyThreesAndEndsAtZeroSeconds()
	{
		// A saved Time Attack high of 501 unlocks the wall challenge in slot 7.
		Round.Begin("bChallenge", null, Round.PrefsWith(501, 0));
		ChooseChallenge(7);
		Assert.Equal("Play", Play.Shown("tChallengePlay"));
		Play.TapAndWait("bChallengePlay", 5);
		Assert.Equal(GlobalVar.GameMode.Challenge60secWall, GlobalVar.gamemode);
		// The wall challenge counts only the clean 3, not the rim's 2. The reward is twice the
		// score, 3 giving +6, and 1000 + 6 is saved.
		Round.Clean();
		Round.Rim();
		Assert.Equal("3", Play.Shown("challengeTimePlayer"));
		Session.Wait(60);
		Assert.Equal("0", Play.Shown("challengeTimeTime"));
		Assert.Equal("+6", Play.Shown("tvResultMoneyGot"));
		Assert.Equal(3, PlayerPrefs.GetInt("scoreHighChallenge60secWall"));
		Assert.Equal(1006, PlayerPrefs.GetInt("money"));
		Play.NoErrors();
	}

	[Fact]
	public void BallChallengeCountsBasketsAndEndsWhenTheBallsRunOut()
	{
		// Saved highs of 0 and 5 are enough to open slot 2.
		Round.Begin("bChallenge", null, Round.PrefsWith(0, 5));
		ChooseChallenge(2);
		Play.TapAndWait("bChallengePlay", 5);
		Assert.Equal("50", Play.Shown("challengeBallLive"));
		// The rim counts as one basket whatever its points, and 49 misses use the rest of the 50
		// balls.
		Round.Rim();
		for (int i = 0; i < 49; i++) Round.Miss(0.3f);
		Assert.Equal("0", Play.Shown("challengeBallLive"));
		Assert.Equal("1", Play.Shown("challengeBallPlayer"));
		Session.Wait(4);
		Assert.Equal("50 ball", Play.Shown("tvResultGameModeType"));
		Assert.Equal("+2", Play.Shown("tvResultMoneyGot"));
		Assert.Equal(1, PlayerPrefs.GetInt("scoreHighChallenge50Ball"));
		Play.NoErrors();
	}

	static void RatingPanelShows()
	{
		string look = Session.Look();
		Assert.Contains("Enjoying the game? Rate it!", look);
		Play.TapAndWait("bRateLater");
		Assert.DoesNotContain("Rate it!", Session.Look());
	}

	[Fact]
	public void PausePanelResumesRetriesAndExitsToTheModesMenuWithTheRatingPanel()
	{
		Round.Begin("bTraining", "bTrainingStanding");
		// Pausing sets page 7 and stops time; Resume brings back page 6 and time scale 1.
		Play.TapAndWait("bPause", 0.5f);
		Assert.Equal(7, GlobalVar.page);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("bPauseResume", Session.Look());
		Play.TapAndWait("bPauseResume");
		Assert.Equal(6, GlobalVar.page);
		Assert.Equal(1, Time.timeScale);
		// Escape pauses, and a second Escape resumes play.
		Session.Key(KeyCode.Escape);
		Session.Wait(1);
		Assert.Equal(0, Time.timeScale);
		Session.Key(KeyCode.Escape);
		Session.Wait(3);
		Assert.Equal(1, Time.timeScale);
		Round.Clean();
		Assert.Equal("3", Play.Shown("trainingScore"));
		Play.TapAndWait("bPause", 0.5f);
		// Retry restarts the round with the score back at 0.
		Play.TapAndWait("bPauseRetry", 4);
		Assert.Equal("0", Play.Shown("trainingScore"));
		Round.Rim();
		Assert.Equal("2", Play.Shown("trainingScore"));
		Play.TapAndWait("bPause", 0.5f);
		// Exit goes to the modes menu on page 4 with no mode and shows the rating panel.
		Play.TapAndWait("bPauseExit", 3);
		Assert.Equal(4, GlobalVar.page);
		Assert.Equal(GlobalVar.GameMode.NotPlay, GlobalVar.gamemode);
		Assert.Contains("bTrainingStanding", Session.Look());
		RatingPanelShows();
		Play.NoErrors();
	}

	[Fact]
	public void ResultPanelRetriesAndExitsToTheModesMenuWithTheRatingPanel()
	{
		Round.OneShotToResult();
		// Retry from the result restarts One Shot with three lives and the boost button, and the
		// result buttons are gone.
		Play.TapAndWait("bResultRetry", 4);
		Assert.Equal(6, GlobalVar.page);
		Assert.Equal("XXX", Play.Shown("arcadeOneShotLive"));
		Assert.DoesNotContain("bResultRetry", Session.Look());
		Assert.Contains("BT-boost", Session.Look());
		for (int i = 0; i < 3; i++) Round.Miss(1);
		Session.Wait(6);
		// Exit from a One Shot result lands on page 3, the arcade menu.
		Play.TapAndWait("bResultExit", 3);
		Assert.Equal(3, GlobalVar.page);
		Assert.Contains("bArcadeOneShot", Session.Look());
		RatingPanelShows();
		Play.NoErrors();
	}

	[Fact]
	public void BoostBuysALargerLoopForTheRoundOpensTheCashPanelWhenGoldIsShortAndRetryClearsIt()
	{
		Round.Begin("bArcade", "bArcadeOneShot");
		// Two taps on boost open and close its menu, leaving play running on page 6.
		Play.TapAndWait("BT-boost", 0.5f);
		Play.TapAndWait("BT-boost", 1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(6, GlobalVar.page);
		// From 1000 gold, tier 1 costs 500 and sets the loop to 1.15. Tier 2 at 1200 is too dear,
		// so the cash panel opens on page 8 with time stopped.
		Round.BoostUntilTheCashPanel();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1.15f, Loop.localScale.x);
		Assert.Equal("In use!", Play.Shown("textBoostMenuPrice1"));
		Assert.Equal("1200 G ", Play.Shown("textBoostMenuPrice2"));
		Assert.Equal(500, GlobalVar.moneyAll);
		Assert.Equal(8, GlobalVar.page);
		Assert.Contains("b0.99", Session.Look());
		// Back leaves the cash panel for the boost menu on page 10, where Escape changes nothing.
		Play.TapAndWait("bCashBack", 0.5f);
		Assert.DoesNotContain("b0.99", Session.Look());
		Assert.Equal(10, GlobalVar.page);
		Play.TapAndWait("BT-buyBoost2", 0.5f);
		Session.Key(KeyCode.Escape);
		Assert.Equal(10, GlobalVar.page);
		// Not Now resumes play with the bought loop kept. The pause hides the boost button, and
		// Retry clears the boost: loop 1 and tier 1 back at 500 G.
		Play.TapAndWait("BT-boostNotNow", 1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(6, GlobalVar.page);
		Assert.Equal(1.15f, Loop.localScale.x);
		Play.TapAndWait("bPause", 0.5f);
		Assert.DoesNotContain("BT-boost", Session.Look());
		Play.TapAndWait("bPauseRetry", 4);
		Assert.Equal(1f, Loop.localScale.x);
		Assert.Equal("500 G ", Play.Shown("textBoostMenuPrice1"));
		Play.NoErrors();
	}
}
