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
	/// <summary>Starts the game on a new, empty preferences file and waits for Gameplay.</summary>
	public static string Start(string prefs = null, bool toGameplay = true)
	{
		prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("GAME_AD_FEED", null);
		Session.Start(false);
		if (toGameplay) Session.Wait(2.5f);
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
