// Jobs 3 to 8: training with its skills, the arcade modes, the challenges, pause and result, boost.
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
		Round.Begin("bTraining", "bTrainingStanding");
		Assert.Equal(6, GlobalVar.page);
		Round.Clean();
		Assert.Equal("3", Play.Shown("trainingScore"));
		Round.Rim();
		Round.Miss();
		Assert.Equal("5", Play.Shown("trainingScore"));
		Assert.Equal("3", Play.Shown("trainingBall"));
		Assert.Equal("66%", Play.Shown("trainingAcc"));

		Play.TapAndWait("bSkill1", 0.5f);
		Assert.Equal(1f, Loop.localScale.x);
		Session.Wait(15);
		Play.TapAndWait("bSkill1", 0.5f);
		Assert.Equal(1.5f, Loop.localScale.x);
		Session.Wait(10);
		Assert.Equal(1f, Loop.localScale.x);
		Play.TapAndWait("bSkill1", 0.5f);
		Assert.Equal(1f, Loop.localScale.x);

		Play.TapAndWait("bSkill2", 0.5f);
		Assert.Equal(0.25f, GameObject.Find("HoopRenderAll").GetComponent<Animation>()["Animation3"].speed);
		Session.Wait(10);
		Assert.Equal(1f, GameObject.Find("HoopRenderAll").GetComponent<Animation>()["Animation3"].speed);

		Session.Wait(25);
		Play.TapAndWait("bSkill3", 0.5f);
		Session.Swipe(480, 100, 480, 200, 0.2f);
		GameObject ball = ((GameObject[])Play.Field(Control, "basketball"))[3];
		Vector3 net = GameObject.Find("NET").transform.position;
		float nearest = float.MaxValue;
		for (int i = 0; i < 90; i++)
		{
			Session.Frames(1);
			nearest = Mathf.Min(nearest, Vector3.Distance(ball.transform.position, net));
		}
		Assert.True(nearest < 0.3f, "the ball passed " + nearest + " from the net");
		Play.NoErrors();
	}

	[Fact]
	public void ArcadeOneShotClearsStagesAndEndsWithGameOverRewardAndSavedHighScore()
	{
		Round.Begin("bArcade", "bArcadeOneShot");
		Assert.Equal("XXX", Play.Shown("arcadeOneShotLive"));
		Round.Miss(0.5f);
		Assert.Equal("XX", Play.Shown("arcadeOneShotLive"));
		Round.Clean(2.2f);
		Assert.Equal("Nice", Play.Shown("tShow1"));
		Session.Wait(2);
		Assert.Equal("1", Play.Shown("arcadeOneShotPlayer"));
		Assert.Equal("XXX", Play.Shown("arcadeOneShotLive"));
		Round.Clean(0.5f);
		Session.Wait(2);
		Assert.Equal("Perfect", Play.Shown("tShow1"));
		Session.Wait(2);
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
}
