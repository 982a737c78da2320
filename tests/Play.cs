// Shared set-up for the tests: each starts the program afresh on its own preferences file.
using System;
using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>Starts the game (on a new, empty preferences file unless one is given) and waits for Gameplay.</summary>
	public static string Start(string prefs = null, bool toGameplay = true, string feed = null)
	{
		prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("GAME_AD_FEED", feed);
		Session.Start(false);
		if (toGameplay) Session.Wait(2.5f);
		return prefs;
	}

	/// <summary>A preferences file from an earlier run of the program that saved these values.</summary>
	public static string EarlierRun(params (string key, int value)[] saved)
	{
		string prefs = Start();
		foreach (var s in saved) PlayerPrefs.SetInt(s.key, s.value);
		return prefs;
	}

	public static void Tap(string name)
	{
		string why = Session.Tap(name);
		Assert.True(why == null, why);
	}

	/// <summary>Taps a button once the menus have settled.</summary>
	public static void TapAndWait(string name, float seconds = 1) { Tap(name); Session.Wait(seconds); }

	public static void NoErrors() { Assert.True(Engine.ErrorCount == 0, string.Join("\n", Engine.Log.Where(l => l.StartsWith("ERROR")))); }

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static string Shown(string name) { return Find<tk2dTextMesh>(name).shownText; }

	public static object Field(object target, string field)
	{
		return target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
	}
}

static class Round
{
	/// <summary>Goes from the start to a round of the given mode and waits for GO.</summary>
	public static void Begin(string menu, string mode, string prefs = null)
	{
		Play.Start(prefs);
		Play.TapAndWait("bPressStart");
		Play.TapAndWait("bPlayGame", 1.2f);
		Play.TapAndWait(menu, 1.2f);
		if (mode != null) Play.TapAndWait(mode, 5);
	}

	/// <summary>Plays a One Shot round to its end: three misses, then the result panel.</summary>
	public static void OneShotToResult()
	{
		Begin("bArcade", "bArcadeOneShot");
		for (int i = 0; i < 3; i++) Miss(1);
		GameHost.Session.Wait(6);
	}

	/// <summary>In a round with 1000 gold: boost tier 1 (500), then tier 2 is too dear and opens the cash panel.</summary>
	public static void BoostUntilTheCashPanel()
	{
		Play.TapAndWait("BT-boost", 0.5f);
		Play.TapAndWait("BT-buyBoost1", 0.5f);
		Play.TapAndWait("BT-buyBoost2", 0.5f);
	}

	/// <summary>A swipe whose ball drops cleanly through the ring (3 points).</summary>
	public static void Clean(float wait = 2.5f) { Shot(480, 500, wait); }
	/// <summary>A swipe whose ball touches the rim on its way in (2 points).</summary>
	public static void Rim(float wait = 2.5f) { Shot(496, 500, wait); }
	/// <summary>A weak swipe that falls short.</summary>
	public static void Miss(float wait = 2.5f) { Shot(480, 200, wait); }

	static void Shot(float x, float y, float wait)
	{
		GameHost.Session.Swipe(x, 100, x, y, 0.2f);
		GameHost.Session.Wait(wait);
	}

	/// <summary>A preferences file from an earlier run that saved these high scores.</summary>
	public static string PrefsWith(int timeAttackHigh, int oneShotHigh)
	{
		return Play.EarlierRun(("scoreHighArcadeTimeAttack", timeAttackHigh), ("scoreHighArcadeOneShot", oneShotHigh));
	}
}
