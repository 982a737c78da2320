// The start, the menus with Back and Escape, the quit dialog, the FPS counter.
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

public class StartAndMenuTests
{
	[Fact]
	public void SplashShowsItsPanelsThenGameplayLoadsWithFirstLaunchDefaultsAndABanner()
	{
		// Staying on the splash screen lets the test see it before gameplay loads about two
		// seconds later.
		Play.Start(toGameplay: false);
		Session.Wait(0.5f);
		Assert.Equal("Splash", Engine.LoadedLevel);
		Assert.Contains("SplashPanel1: \"Basketball\"", Session.Look());
		Session.Wait(2);
		Assert.Equal("Gameplay", Engine.LoadedLevel);
		Assert.Equal(1000, GlobalVar.moneyAll);
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		// On a first launch only the first ball and the first hoop are owned, followed by 50 and
		// 20 locked slots.
		Assert.Equal("1" + new string('0', 50), PlayerPrefs.GetString("shopBallUnlock"));
		Assert.Equal("1" + new string('0', 20), PlayerPrefs.GetString("shopHoopUnlock"));
		Assert.Contains("[ad] banner shown", Engine.Log);
		Assert.Contains("bPressStart", Session.Look());
		Play.NoErrors();
	}

	/// <summary>
	/// Session.Look lists each visible button as two spaces, its name and " at".
	/// </summary>
	static void Shows(params string[] buttons)
	{
		string look = Session.Look();
		foreach (string b in buttons) Assert.Contains("  " + b + " at", look);
	}

	[Fact]
	public void EveryMenuButtonAndBackSlidesTheScreensAndPageFollows()
	{
		Play.Start();
		// A tap on a button that is not visible returns this message instead of tapping anything.
		Assert.Equal("bArcade is not on screen", Session.Tap("bArcade"));
		Play.TapAndWait("bPressStart");
		Shows("bPlayGame", "bCollection", "bMoreGame");
		// Each step holds the button to tap, the page number expected afterwards, and the buttons
		// that must then be visible; the tapped button itself must be gone.
		string[][] steps =
		{
			new[] { "bPlayGame", "2", "bArcade", "bTraining", "bChallenge", "bBackPlayGame" },
			new[] { "bArcade", "3", "bArcadeOneShot", "bArcadeTimeAttack", "bBackArcade" },
			new[] { "bBackArcade", "2", "bTraining" },
			new[] { "bTraining", "4", "bTrainingStanding", "bTrainingBasicMoving", "bTrainingAdvanceMoving", "bBackTraining" },
			new[] { "bBackTraining", "2", "bChallenge" },
			new[] { "bChallenge", "5", "bChallengePlay", "bChallengeBack", "bChallengeNext" },
			new[] { "bChallengeBack", "2", "bBackPlayGame" },
			new[] { "bBackPlayGame", "0", "bPlayGame" },
			new[] { "bCollection", "1", "bCollectionWall", "bCollectionBall" },
			new[] { "bCollectionBack", "0", "bPlayGame" },
		};
		foreach (string[] step in steps)
		{
			Play.TapAndWait(step[0], step[0] == "bCollection" ? 2.5f : 1.2f);
			Assert.Equal(int.Parse(step[1]), GlobalVar.page);
			Shows(step.Skip(2).ToArray());
			Assert.DoesNotContain("  " + step[0] + " at", Session.Look());
		}
		Play.NoErrors();
	}

	[Fact]
	public void EscapeWalksBackAndOnTheMainMenuOpensTheQuitDialog()
	{
		Play.Start();
		Play.TapAndWait("bPressStart");
		Play.TapAndWait("bPlayGame", 1.2f);
		Play.TapAndWait("bArcade", 1.2f);
		// Escape goes back one screen at a time: arcade to play (page 2), then to the main menu
		// (page 0), then to the quit dialog (page -10).
		Session.Key(KeyCode.Escape);
		Session.Wait(1.2f);
		Assert.Equal(2, GlobalVar.page);
		Shows("bArcade");
		Session.Key(KeyCode.Escape);
		Session.Wait(1.2f);
		Assert.Equal(0, GlobalVar.page);
		Shows("bPlayGame");
		Session.Key(KeyCode.Escape);
		Session.Wait(1.2f);
		Assert.Equal(-10, GlobalVar.page);
		Shows("bQuitYes", "bQuitNo");
		Play.TapAndWait("bQuitNo", 1.2f);
		Assert.Equal(0, GlobalVar.page);
		Assert.DoesNotContain("bQuitYes", Session.Look());
		// Escape reopens the dialog, but quitting is requested only once bQuitYes is tapped.
		Session.Key(KeyCode.Escape);
		Session.Wait(1.2f);
		Assert.False(Engine.QuitRequested);
		Play.Tap("bQuitYes");
		Assert.True(Engine.QuitRequested);
		Play.NoErrors();
	}

	[Fact]
	public void FpsCounterShowsTheFramesOfTheLastSecond()
	{
		Play.Start();
		Session.Wait(1.5f);
		// The counter is the only GUI label; the range allows for frame timing after the first
		// full second.
		int fps = int.Parse(GUI.Labels.Single());
		Assert.InRange(fps, 59, 62);
		Play.NoErrors();
	}
}
