// The rules the rounds rest on: points per mode, the result's reward per mode, challenge unlocks.
using GameHost;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void AddScoreCountsPointsBasketsOrOnlyThreesByMode()
	{
		Play.Start();
		ScriptBoard board = Play.Find<ScriptBoard>("Board");
		(GlobalVar.GameMode mode, int expected)[] cases =
		{
			(GlobalVar.GameMode.ArcadeTimeAttack, 5), (GlobalVar.GameMode.Challenge30sec, 5), (GlobalVar.GameMode.Challenge120sec, 5),
			(GlobalVar.GameMode.Challenge50Ball, 2), (GlobalVar.GameMode.Challenge200Ball, 2),
			(GlobalVar.GameMode.Challenge60secWall, 3), (GlobalVar.GameMode.Challenge100BallWall, 1),
		};
		// Every mode starts from zero and gets a 3 then a 2. Timed modes count points (5), ball
		// challenges count baskets (2), the 60 s wall counts only the 3, and the 100-ball wall
		// counts the 3 as one basket. Time Attack keeps its own counter, the others
		// playerChallenge.
		foreach (var c in cases)
		{
			GlobalVar.gamemode = c.mode;
			GlobalVar.playerInArcadeTimeAttack = 0;
			GlobalVar.playerChallenge = 0;
			board.addScore(3);
			board.addScore(2);
			int got = c.mode == GlobalVar.GameMode.ArcadeTimeAttack ? GlobalVar.playerInArcadeTimeAttack : GlobalVar.playerChallenge;
			Assert.True(c.expected == got, c.mode + " counted " + got);
		}
		// In training two baskets and one shot give score 5 and accuracy 200%, which fits baskets
		// over shots: 2 / 1.
		GlobalVar.gamemode = GlobalVar.GameMode.TrainingBasicMoving;
		board.addScore(3);
		board.addScore(2);
		board.shootBall();
		Session.Frames(1);
		Assert.Equal("5", Play.Shown("trainingScore"));
		Assert.Equal("200%", Play.Shown("trainingAcc"));
		Play.NoErrors();
	}

	[Fact]
	public void ResultRewardFollowsTheMode()
	{
		Play.Start();
		(GlobalVar.GameMode mode, int reward)[] cases =
		{
			(GlobalVar.GameMode.ArcadeOneShot, 3 * 5 + 4 + 2), (GlobalVar.GameMode.ArcadeTimeAttack, 20 + 1),
			(GlobalVar.GameMode.Challenge60sec, 7), (GlobalVar.GameMode.Challenge100Ball, 14),
			(GlobalVar.GameMode.Challenge60secWall, 14), (GlobalVar.GameMode.Challenge100BallWall, 35),
		};
		// Each case resets the same counters, so the reward depends only on the mode: One Shot 3 ×
		// 5 + 4 + 2 = 21, Time Attack 20 + 1, and the challenges 1, 2 or 5 times playerChallenge
		// 7. The saved money is 100 plus that reward.
		foreach (var c in cases)
		{
			GlobalVar.gamemode = c.mode;
			GlobalVar.moneyGot = 0;
			GlobalVar.moneyAll = 100;
			GlobalVar.playerInArcadeOneShot = 3;
			GlobalVar.playerInArcadeTimeAttack = 20;
			GlobalVar.playerChallenge = 7;
			GlobalVar.ballPoint = 4;
			GlobalVar.ballPointWall = 1;
			Session.Send("MainCamera", "resultReport");
			Assert.True(c.reward == GlobalVar.moneyGot, c.mode + " gave " + GlobalVar.moneyGot);
			Assert.Equal(100 + c.reward, PlayerPrefs.GetInt("money"));
		}
		// The run also saves highs of 7 for the 100-ball wall and 3 for One Shot.
		Assert.Equal(7, PlayerPrefs.GetInt("scoreHighChallenge100BallWall"));
		Assert.Equal(3, PlayerPrefs.GetInt("scoreHighArcadeOneShot"));
		Play.NoErrors();
	}

	[Fact]
	public void ChallengesUnlockOnlyAboveTheirThresholds()
	{
		Play.Start();
		(int timeAttack, int oneShot, string unlocked)[] steps =
		{
			(100, 4, "x00000000"), (101, 5, "x11000000"), (250, 10, "x11000000"), (251, 11, "x11110000"),
			(351, 19, "x11111100"), (501, 24, "x11111110"), (0, 25, "x11111111"),
		};
		// Each step saves both highs and has the GUI redraw the challenge menu, which recomputes
		// one unlock character per slot after the leading x. 100/4 unlocks nothing, 101/5 two
		// slots, 251/11 four, 351/19 six, 501/24 seven, and One Shot 25 with Time Attack 0 shows
		// all eight.
		foreach (var s in steps)
		{
			PlayerPrefs.SetInt("scoreHighArcadeTimeAttack", s.timeAttack);
			PlayerPrefs.SetInt("scoreHighArcadeOneShot", s.oneShot);
			Session.Send("GUI", "showFontChallenge");
			Assert.Equal(s.unlocked, GlobalVar.challengeUnlock);
		}
		Play.NoErrors();
	}
}
