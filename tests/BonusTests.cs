// The bonus round started by bonusUpCamera, its mother ship and small ships.
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

public class BonusTests
{
	static ScriptControl Control { get { return Camera.main.GetComponent<ScriptControl>(); } }

	/// <summary>
	/// Begins a standing training round and sends bonusUpCamera to the main camera. Send must
	/// answer null, and after 1.5 s the control's isBonusMode field must be true before any test
	/// goes on.
	/// </summary>
	static void StartBonus()
	{
		Round.Begin("bTraining", "bTrainingStanding");
		Assert.Null(Session.Send("MainCamera", "bonusUpCamera"));
		Session.Wait(1.5f);
		Assert.True((bool)Play.Field(Control, "isBonusMode"));
	}

	[Fact]
	public void HoldingOnTheSkyBringsTheMotherShipDownAndTheCameraComesBack()
	{
		StartBonus();
		GameObject mother = GameObject.Find("StarShipMother");
		ScriptStarShip ship = mother.GetComponent<ScriptStarShip>();
		bool fell = false;
		Session.Press(480, 100);
		// The loop runs at most 60 × 30 passes. It stops early only once the mother ship has
		// fallen and bonus mode is over, so both must happen within that cap.
		for (int i = 0; i < 60 * 30 && (!fell || (bool)Play.Field(Control, "isBonusMode")); i++)
		{
			// The finger stays on the sky just under the ship, where the shots' aim (100 px higher) meets it.
			Vector3 s = Camera.main.WorldToScreenPoint(mother.transform.position);
			// Dividing by 960 / Screen.height scales the 100 px offset from a 960-pixel-high
			// screen to the real one; at a height of 480 it becomes 50 px.
			Session.Move(s.x, s.y - 100 / (960f / Screen.height));
			fell |= (bool)Play.Field(ship, "isFall");
		}
		Session.Release(480, 100);
		Assert.True(fell, "the mother ship never fell");
		Assert.False((bool)Play.Field(Control, "isBonusMode"));
		// Once bonus mode ends, the mother ship must be back at HP 100 and at (0, 40, 70).
		Assert.Equal(100, (int)Play.Field(ship, "HP"));
		Assert.Equal(new Vector3(0, 40, 70), mother.transform.position);
		Session.Wait(1.5f);
		// The camera's pitch returns to 352° within 0.5°, and a following miss counts as the first
		// ball of training.
		Assert.Equal(352f, Camera.main.transform.eulerAngles.x, 0.5f);
		Round.Miss();
		Assert.Equal("1", Play.Shown("trainingBall"));
		Play.NoErrors();
	}

	[Fact]
	public void ASmallShipFallsOnOneHit()
	{
		StartBonus();
		Session.Wait(2.5f);
		// After 2.5 s a small ship exists; putting the control's first bullet on it and letting
		// three frames pass is enough for the hit to register.
		ScriptStarShipSmall small = Object.FindObjectsOfType(typeof(ScriptStarShipSmall)).Cast<ScriptStarShipSmall>().First();
		GameObject bullet = ((GameObject[])Play.Field(Control, "bullet"))[0];
		bullet.transform.position = small.transform.position;
		Session.Frames(3);
		Assert.True((bool)Play.Field(small, "isFall"));
		Assert.True(small.rigidbody.useGravity);
		Session.Wait(3.6f);
		// Unity's bool conversion of an Object is false once it is destroyed, so this checks the
		// small ship is gone 3.6 s after its fall.
		Assert.False(small);
		Play.NoErrors();
	}
}
