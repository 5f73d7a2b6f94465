using UnityEngine;

/// <summary>
/// Plays as a player would, through Input alone: reads what the screen shows after each frame and
/// sets the touch for the next one.
/// </summary>
public class Driver
{
	public readonly Options Options;
	bool touching, lightsSeenOff;
	Vector2 touchAt;
	GUITexture touched;
	public int RacesStarted;
	/// <summary>Set when the player has nothing left to do.</summary>
	public bool Done;

	public Driver(Options options) { Options = options; }

	public void Act()
	{
		bool hold;
		GUITexture target = Decide(out hold);
		if (touching)
		{
			bool keep = hold && target == touched;
			Input.SetTouches(new Touch { position = touchAt, phase = keep ? TouchPhase.Stationary : TouchPhase.Ended });
			touching = keep;
		}
		else if (target != null)
		{
			touched = target;
			touchAt = Center(target);
			touching = true;
			Input.SetTouches(new Touch { position = touchAt, phase = TouchPhase.Began });
		}
		else Input.SetTouches();
	}

	public static Vector2 Center(GUITexture image)
	{
		return new Vector2(image.transform.position.x * Screen.width + image.pixelInset.x + image.pixelInset.width / 2,
			image.transform.position.y * Screen.height + image.pixelInset.y + image.pixelInset.height / 2);
	}

	GUITexture Decide(out bool hold)
	{
		hold = false;
		TutorialManager tutorial = TutorialManager.TutObj;
		if (tutorial != null && tutorial.GuideDialogueBox.activeSelf) return tutorial.GuideDialogueBox.guiTexture;
		if (Application.loadedLevel == 5) return Race(tutorial, out hold);
		if (Application.loadedLevel == 6) return Result();
		return null;
	}

	/// <summary>Watches the camera moves, revs for the launch, shifts by the lights, fires nitro once.</summary>
	GUITexture Race(TutorialManager tutorial, out bool hold)
	{
		hold = false;
		GameObject hudObject = GameObject.Find("HUD");
		if (hudObject == null || GameManager.isCinematicsRunning) return null;
		HudController hud = hudObject.GetComponent<HudController>();
		PlayerController car = GameObject.Find("GAME MANAGER").GetComponent<GameManager>().GetPlayerCarObject().GetComponent<PlayerController>();
		if (car.isFinishLineReached) return null;
		bool tipShown = tutorial != null && tutorial.NormalDialogueBox.activeSelf;
		if (!GameManager.isRaceStarted)
		{
			lightsSeenOff = false;
			hold = true;
			return tipShown || hud.CarRPM / car.GetCarMaxRPM() < LaunchRevs() ? hud.Pedal : null;
		}
		if (tipShown) return hud.GearBox;
		// The HUD takes the button away once the burn is over.
		if (car.GetCurrentGearNumber() >= 2 && hud.NitroButton.enabled && !car.IsNitroActivated()) return hud.NitroButton;
		// A shift answers the light turning on, not one still on from the launch or the last shift.
		if (!ShiftNow(hud)) lightsSeenOff = true;
		else if (lightsSeenOff) { lightsSeenOff = false; return hud.GearBox; }
		return null;
	}

	/// <summary>The share of max RPM to hold for the launch: in the perfect band, below it or past it.</summary>
	float LaunchRevs()
	{
		return Options.Shift == "early" ? 0.5f : Options.Shift == "late" ? 0.9f : 0.7f;
	}

	/// <summary>Perfect: the last light turns green. Early: three lights lit, the last still off. Late: the last light red.</summary>
	bool ShiftNow(HudController hud)
	{
		Texture last = hud.ShiftPointTextures[3].texture, third = hud.ShiftPointTextures[2].texture;
		if (Options.Shift == "early") return third == hud.ShiftPointColors[1] && last == hud.ShiftPointColors[0];
		return last == hud.ShiftPointColors[Options.Shift == "late" ? 3 : 2];
	}

	/// <summary>Once the reward lines are in: Restart until the chosen number of races has run, then Next.</summary>
	GUITexture Result()
	{
		ResultRightStat stat = GameObject.Find("BarStats").GetComponent<ResultRightStat>();
		if (stat.Bars[stat.Bars.Length - 1].transform.position.x > stat.FinalXpos) return null;
		ResultScreenManager screen = GameObject.Find("ResultScreenManager").GetComponent<ResultScreenManager>();
		if (RacesStarted < Options.Races && screen.RestartButton.enabled) return screen.RestartButton;
		if (screen.NextButton.enabled) return screen.NextButton;
		Done = true;
		return null;
	}
}
