/*
 * Checks the race rules by reading the live car components frame by frame rather than the printed
 * output. Each test starts a game with Play.Start and runs frames with Play.Until until a
 * condition holds. Some tests stop as soon as the cars are built and read their specifications;
 * others run a whole race and record values on every frame. The expected values are written as the
 * formulas they come from, so a change in any rate shows up directly in the test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules the race rests on: upgrades, shift grades, the career rival, the AI's shifts, the finish.</summary>
public class RaceTests
{
	/// <summary>
	/// Changes the Singleton before any frame runs, then plays until the player crosses the finish
	/// and returns the time.
	/// </summary>
	static float FinishTime(string args, System.Action<Singleton> upgrade)
	{
		Driver driver = Play.Start(args);
		upgrade(Play.Singleton);
		Play.Until(driver, () => Play.Spawned() && Play.Player.isFinishLineReached);
		return Play.Player.GetFinishTime();
	}

	[Fact]
	public void PowerWeightAndGripUpgradesEachMakeTheCarFaster()
	{
		float stock = FinishTime("--car 4", s => { });
		// Index 4 is car 4; each upgrade is set on its own to level 5 and compared against the
		// stock time.
		Assert.True(FinishTime("--car 4", s => s.EngineLevel[4] = 5) < stock);
		Assert.True(FinishTime("--car 4", s => s.BodyLevel[4] = 5) < stock);
		Assert.True(FinishTime("--car 4", s => s.TyreLevel[4] = 5) < stock);
	}

	[Fact]
	public void ShiftGradesSetTheAccelerationAndCountThePlayersGoodShifts()
	{
		Play.Until(Play.Start("--car 4"), Play.CarsReady);
		CarSpecifications.Engine engine = Play.Player.GetComponent<CarSpecifications>().GetEngineObj();
		float original = engine.AccelerationFactor;
		Assert.Equal(CarProperties.BaseCarValues[4].Power, original);
		// Each grade is checked against the original factor, not against the previous result, so a
		// grade sets the factor rather than multiplying it again. Of the five calls, exactly one
		// counts as perfect and one as good.
		foreach (var (phase, share) in new[] { (6, 1.15f), (5, 1f), (4, 0.85f), (7, 0.9f), (-3, 1f) })
		{
			Play.Player.SetPlayerGearChangeStatus(phase);
			Assert.Equal(original * share, engine.AccelerationFactor, 3);
		}
		Assert.Equal(1, Play.Singleton.NumberOfPerfectShifts);
		Assert.Equal(1, Play.Singleton.NumberOfGoodShifts);
	}

	[Fact]
	public void OffAndroidATapIsAlsoAClickYetShiftsOneGearAndANitroTapNone()
	{
		Play.Until(Play.Start("--car 4"), () => Play.Spawned() && GameManager.isRaceStarted);
		HudController hud = GameObject.Find("HUD").GetComponent<HudController>();
		// The platform is static state, so the finally block puts it back to Android even when an
		// assertion fails.
		Application.platform = RuntimePlatform.IPhonePlayer;
		try
		{
			int gear = Play.Player.GetCurrentGearNumber();
			Play.Tap(hud.GearBox);
			Assert.Equal(gear + 1, Play.Player.GetCurrentGearNumber());
			Play.Tap(hud.NitroButton);
			Assert.Equal(gear + 1, Play.Player.GetCurrentGearNumber());
			// A click with nothing touched, as on a desktop, still shifts.
			Input.SetTouches();
			Input.SetMouseButtonDown(0, true);
			Host.RunFrame();
			Input.SetMouseButtonDown(0, false);
			Assert.Equal(gear + 2, Play.Player.GetCurrentGearNumber());
		}
		finally { Application.platform = RuntimePlatform.Android; }
	}

	[Fact]
	public void CareerRaceTakesTheRivalsCarDistanceAndUpgrades()
	{
		// Gang 5: car 4, half mile, engine and turbo 5, Int_Ex 4, tyres 5, body 4, colour 5.
		Play.Until(Play.Start("--mode 0 --defeated 4 --car 1"), Play.CarsReady);
		CarSpecifications spec = Play.Ai.GetComponent<CarSpecifications>();
		Assert.Equal(4, spec.CarNumber);
		// 420 × (1 + 0.075 + 0.035 + 0.012) = 420 × 1.122 ≈ 471.24.
		Assert.Equal(420 * (1 + 0.015f * 5 + 0.007f * 5 + 0.003f * 4), spec.GetEngineObj().AccelerationFactor, 2);
		// Body level 4 takes 2.8% off the mass: 1250 × 0.972 = 1215.
		Assert.Equal(1250 * (1 - 0.007f * 4), Play.Ai.rigidbody.mass, 2);
		// Tyre level 5: 72 × 1.075 / 60 = 1.29.
		Assert.Equal(72 * (1 + 0.015f * 5) / 60, spec.GetWheelObj_RR().collider.forwardFriction.stiffness, 4);
		Assert.Equal(Customization.CarColors[5], spec.GetComponent<Customization>().Body.material.color);
		Assert.False(Play.Manager.FinishLine_1_4_mile.collider.enabled);
		Assert.True(Play.Manager.FinishLine_1_2_mile.collider.enabled);
		Assert.Equal(48000, Play.Singleton.GetRewardAmount());
	}

	[Theory]
	[InlineData(0, 0.85f)]
	[InlineData(2, 1.15f)]
	public void AiShiftsUpPastEightyPercentOfItsRevsGradedByDifficulty(int difficulty, float share)
	{
		List<int> gears = new List<int>();
		List<float> revsAtShift = new List<float>();
		Play.Until(Play.Start("--car 5 --difficulty " + difficulty), () => Play.Spawned() && Play.Ai.isFinishLineReached, () =>
		{
			if (!GameManager.isRaceStarted) return;
			CarSpecifications.Engine engine = Play.Ai.GetComponent<CarSpecifications>().GetEngineObj();
			// Records only when the gear differs from the last one recorded, so each entry is the
			// first frame spent in a new gear.
			if ((gears.Count > 0 && gears[gears.Count - 1] == engine.currentGear)) return;
			gears.Add(engine.currentGear);
			revsAtShift.Add(engine.RPM / engine.maxRPM);
		});
		// The quick race's AI races the player's own car.
		Assert.Equal(5, Play.Ai.GetComponent<CarSpecifications>().CarNumber);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, gears.GetRange(0, 5));
		// The first entry is the starting gear rather than a shift, so it is skipped. After each
		// shift, RPM/maxRPM must lie between 0.8 and 0.85.
		for (int i = 1; i < gears.Count; i++) Assert.InRange(revsAtShift[i], 0.8f, 0.85f);
		// Difficulty 0 gives 85% of the base power and difficulty 2 gives 115%.
		Assert.Equal(CarProperties.BaseCarValues[5].Power * share, Play.Ai.GetComponent<CarSpecifications>().GetEngineObj().AccelerationFactor, 2);
	}

	[Fact]
	public void AHalfMileRaceEndsAtItsOwnLinesOnly()
	{
		bool passedQuarterMile = false;
		Play.Until(Play.Start("--distance 2"), () => Play.Spawned() && Play.Player.isFinishLineReached, () =>
		{
			// Once the player is 5 units past the quarter-mile mark, the status line must still be
			// unreached; the check runs once.
			if (!Play.Spawned() || passedQuarterMile || Play.Player.transform.position.z < Levels.QuarterMile + 5) return;
			passedQuarterMile = true;
			Assert.False(Play.Player.isStatusLineReached);
		});
		Assert.True(passedQuarterMile);
		Assert.True(Play.Player.isStatusLineReached);
		Assert.Equal(0.6f, Time.timeScale);
		// The car must stop within 3 units short of the half-mile mark.
		Assert.InRange(Play.Player.transform.position.z, Levels.HalfMile - 3, Levels.HalfMile);
		Assert.Equal(HudController.GameTime, Play.Player.GetFinishTime());
	}
}
