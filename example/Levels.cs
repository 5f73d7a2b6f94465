/*
 * Builds the objects a level needs when the host asks for it. Level 5 gets the race, level 6 the
 * result screen, and any other level is only recorded in LeftFor, which ends Program.Play's loop.
 * Small helpers make named objects, blank textures, GUITexture images placed by pixel inset,
 * GUIText labels, audio sources and box colliders, and the level builders wire these into the
 * game's components. The race makes the kept objects only when no Singleton is found, and hands
 * its car, camera rig and HUD over through Host.Prefab. Options is read while building, so it must
 * be set before the first Build.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds each level's objects as the game's scenes would hold them: blank placeholder textures and
/// sounds, plain positions, GUI laid out for 1280x720.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Positions along z, in metres: 402 and 805 are a quarter and a half mile; status lines sit 30
	/// before each finish line and the track end 600 past the half-mile one.
	/// </summary>
	public const float QuarterMile = 402, HalfMile = 805;
	/// <summary>
	/// Read only when KeptObjects runs; Program.Start replaces it before loading level 5.
	/// </summary>
	public static Options Options = new Options();
	/// <summary>A level outside this project that the game asked for, or -1.</summary>
	public static int LeftFor = -1;

	/// <summary>
	/// Build(3), for example, makes nothing and leaves LeftFor at 3.
	/// </summary>
	public static void Build(int level)
	{
		Console.WriteLine("== level " + level + (level == 5 ? ": the race" : level == 6 ? ": the result screen" : ": outside this project; the host stops"));
		if (level == 5) Race();
		else if (level == 6) Result();
		else LeftFor = level;
	}

	/// <summary>
	/// The position is set before the parent, and Unity keeps the world position on reparenting, so
	/// x, y and z are world coordinates, not offsets from the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Only the name matters: PrintScreen reports the outcome boxes by their texture's name.
	/// </summary>
	static Texture2D Blank(string name, int width = 256, int height = 256)
	{
		return new Texture2D(width, height) { name = name };
	}

	/// <summary>
	/// The object stays at the origin, so the image is placed by its inset alone: x and y are its
	/// lower-left corner in pixels. Driver.Center then gives the Pedal at (1080, 40, 160, 160) a
	/// touch point of (1160, 120).
	/// </summary>
	static GUITexture Image(string name, GameObject parent, float x, float y, float width, float height)
	{
		GUITexture image = Make(name, parent).AddComponent<GUITexture>();
		image.texture = Blank(name);
		image.pixelInset = new Rect(x, y, width, height);
		return image;
	}

	/// <summary>
	/// Unlike images, labels are placed by position, in screen fractions: (0.5, 0.1) is centred
	/// near the bottom.
	/// </summary>
	static GUIText Text(string name, GameObject parent, float x, float y, string text = "")
	{
		GUIText label = Make(name, parent, x, y).AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Adds count separate AudioSource components to the same object.
	/// </summary>
	static void Sounds(GameObject go, int count)
	{
		for (int i = 0; i < count; i++) go.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Trigger boxes let cars pass through while still calling OnTriggerEnter; only the car's own
	/// box is solid.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>The objects kept across levels, made once at the game's start.</summary>
	static void KeptObjects()
	{
		// The Singleton carries the Options choices into the game.
		GameObject go = Make("Singleton");
		Singleton singleton = go.AddComponent<Singleton>();
		go.AddComponent<AudioSource>();
		singleton.SelectedCar = Options.Car;
		singleton.SelectedMode = Options.Mode;
		singleton.QuickRaceDistance = Options.Distance;
		singleton.DifficultyLevel = Options.Difficulty;
		singleton.NumberOfOpponentsDefeated = Options.Defeated;
		// The one upgrade level goes into all six arrays, but only at the selected car's index:
		// --car 4 --upgrade 3 sets index 4 of each to 3 and leaves the other cars as the arrays
		// hold them.
		foreach (int[] levels in new[] { singleton.EngineLevel, singleton.TurboLevel, singleton.Int_Ex_Level, singleton.BodyLevel, singleton.TyreLevel, singleton.NitroLevel })
			levels[Options.Car] = Options.Upgrade;
		// Both tutorials count as already shown unless --new was given.
		Singleton.isTutorialShown = Singleton.isGamePlayTutorialShown = !Options.NewPlayer;
		Make("Advertisment").AddComponent<Advertisment>();
		Make("UnityAdsManager").AddComponent<UnityAdsManager>();
		Make("FlurryManager").AddComponent<FlurryManager>();
		TutorialManager tutorial = Make("TutorialManager").AddComponent<TutorialManager>();
		// Each dialogue box is an image with a GUIText added, so a tutorial message has text to
		// show on it. Driver taps the guide box while it is active and treats the tip box as a cue
		// to act.
		tutorial.NormalDialogueBox = Image("TipBox", tutorial.gameObject, 390, 480, 500, 140).gameObject;
		tutorial.NormalDialogueBox.AddComponent<GUIText>();
		tutorial.GuideDialogueBox = Image("GuideBox", tutorial.gameObject, 390, 260, 500, 180).gameObject;
		tutorial.GuideDialogueBox.AddComponent<GUIText>();
	}

	static void Race()
	{
		// A restart that loads level 5 again finds the existing Singleton, so its values and kept
		// objects carry over.
		if (GameObject.Find("Singleton") == null) KeptObjects();
		GameObject gui = Make("GUI");
		gui.AddComponent<GuiPorting>();
		Make("GangDetails").AddComponent<GangDetails>();

		GameObject carList = Make("CarList");
		carList.tag = "CarList";
		CarList cars = carList.AddComponent<CarList>();
		// One prefab per slot, so car ids run from 0 to Cars.Length - 1 and each needs an entry in
		// CarProperties.BaseCarValues.
		for (int id = 0; id < cars.Cars.Length; id++) cars.Cars[id] = Car(id);

		GameObject managerObject = Make("GAME MANAGER");
		GameManager manager = managerObject.AddComponent<GameManager>();
		Sounds(managerObject, 2);
		// The player starts at x -3 and the AI at x 3, side by side.
		manager.PlayerCarSpwanPos = Make("PlayerSpawn", null, -3).transform;
		manager.AiCarSpwanPos = Make("AiSpawn", null, 3).transform;
		manager.FinishLine_1_4_mile = Line("FinishLine_1_4", "FinishLine", QuarterMile);
		manager.FinishLine_1_2_mile = Line("FinishLine_1_2", "FinishLine", HalfMile);
		// The status line trigger sits 30 before each finish, at 372 and 775. Crossing one sets
		// isStatusLineReached in CarController.
		manager.FinishStatusTriggerLine_1_4_mile = Line("StatusLine_1_4", "StatusLine", QuarterMile - 30);
		manager.FinishStatusTriggerLine_1_2_mile = Line("StatusLine_1_2", "StatusLine", HalfMile - 30);
		manager.FinishLineMark_1_4_Mile = Make("FinishMark_1_4", null, 0, 0, QuarterMile);
		manager.FinishLineMark_1_2_Mile = Make("FinishMark_1_2", null, 0, 0, HalfMile);
		manager.FinishBackground = Image("FinishBackground", gui, 0, 300, 1280, 120).gameObject;
		manager.FinishMessgae = Text("FinishMessage", gui, 0.5f, 0.5f).gameObject;
		manager.FinishMessgae.AddComponent<Animator>();
		manager.ScreenshotCamera = Make("ScreenshotCamera", null, 0, 2, -1990);
		manager.ScreenshotCamera.AddComponent<Camera>();
		manager.ScreenshotCamera.AddComponent<ScreenCapture>();
		// It starts inactive and sits with the photo spot about 2000 behind the start line, away
		// from the track.
		manager.ScreenshotCamera.SetActive(false);
		manager.CarPictureSpwanPos = Make("PhotoSpot", null, 0, 0, -2000).transform;
		manager.CameraManagerObj = CameraRig();
		manager.HudObj = Hud();

		// A last trigger 600 past the half-mile line, carrying a FinishLine component.
		GameObject end = Make("TrackEnd", null, 0, 0, HalfMile + 600);
		Box(end, new Vector3(40, 10, 2), true);
		end.AddComponent<FinishLine>();
	}

	/// <summary>
	/// A trigger 20 wide and 1 deep across the track at z. CarController.OnTriggerEnter reads its
	/// tag: FinishLine records the finish time once, and StatusLine sets isStatusLineReached.
	/// </summary>
	static Transform Line(string name, string tag, float z)
	{
		GameObject line = Make(name, null, 0, 0, z);
		line.tag = tag;
		Box(line, new Vector3(20, 5, 1), true);
		return line.transform;
	}

	/// <summary>A car prefab: six gears, as many as the HUD lets the player shift through.</summary>
	static GameObject Car(int id)
	{
		CarProperties.CarValue values = CarProperties.BaseCarValues[id];
		GameObject car = Make("Car" + id);
		CarSpecifications spec = car.AddComponent<CarSpecifications>();
		spec.CarNumber = id;
		// CarController takes RPM as speed × ratio × 100. With maxRPM 7000, first gear (3.2) tops
		// out near 21.9 m/s, and the sixth (0.85) near 82 m/s.
		spec.engine = new CarSpecifications.Engine { gearRatios = new[] { 3.2f, 2.3f, 1.75f, 1.35f, 1.05f, 0.85f }, AccelerationFactor = values.Power, minRPM = 1000, maxRPM = values.MaxRPM };
		CarSpecifications.Wheel[] wheels = new CarSpecifications.Wheel[4];
		for (int i = 0; i < 4; i++)
		{
			// Wheels 0 and 1 are the front pair at z 1.3 and 2 and 3 the rear pair at z -1.3; even
			// indices are on the left, at x -0.8.
			GameObject wheel = Make("Wheel" + i, car, i % 2 == 0 ? -0.8f : 0.8f, 0.35f, i < 2 ? 1.3f : -1.3f);
			// Only the rear wheels get smoke, which WheelActions switches on while the drive spins
			// them.
			wheels[i] = new CarSpecifications.Wheel { transform = wheel.transform, collider = wheel.AddComponent<WheelCollider>(), psSmoke = i < 2 ? null : wheel.AddComponent<ParticleSystem>(), isFront = i < 2 };
		}
		spec.wheelFL = wheels[0]; spec.wheelFR = wheels[1]; spec.wheelRL = wheels[2]; spec.wheelRR = wheels[3];
		car.AddComponent<AudioSource>();
		// Both controllers start disabled on the prefab.
		car.AddComponent<PlayerController>().enabled = false;
		car.AddComponent<AiController>().enabled = false;
		car.AddComponent<Rigidbody>().mass = values.Weight;
		Box(car, new Vector3(2, 1.4f, 4.5f), false);
		Customization paint = car.AddComponent<Customization>();
		paint.Body = Make("Body", car).AddComponent<Renderer>();
		paint.Glass = Make("Glass", car).AddComponent<Renderer>();
		paint.Body.sharedMaterial = new Material(null) { name = "Paint" };
		paint.Glass.sharedMaterial = new Material(null) { name = "Glass" };
		car.AddComponent<RearSystem>().RearSystemObj = Make("RearView", car);
		return Host.Prefab(car);
	}

	/// <summary>The camera prefab: the race cameras, and the cinematics' three camera moves.</summary>
	static GameObject CameraRig()
	{
		GameObject rig = Make("CameraRig");
		CameraManager cameras = rig.AddComponent<CameraManager>();
		// The four cameras follow CameraManager.Index order; the first also serves as the
		// cinematics camera.
		for (int i = 0; i < 4; i++) cameras.Cameras[i] = Make("Camera" + i, rig).AddComponent<Camera>();
		CinematicsManager cinematics = rig.AddComponent<CinematicsManager>();
		cinematics.CinematicsCamera = cameras.Cameras[0];
		// Each row is one move: start x, y, z, then end x, y, z. The first runs from (-10, 2, -15)
		// to (-6, 2, 5).
		float[,] moves = { { -10, 2, -15, -6, 2, 5 }, { 10, 1, 30, 5, 1, 10 }, { 0, 4, -20, 0, 3, -8 } };
		cinematics.Scenes = new CinematicsManager.SceneList[3];
		// Only the second move, i 1, has isLookAtActive false.
		for (int i = 0; i < 3; i++)
			cinematics.Scenes[i] = new CinematicsManager.SceneList
			{
				StartPosition = Make("MoveStart" + i, rig, moves[i, 0], moves[i, 1], moves[i, 2]).transform,
				EndPosition = Make("MoveEnd" + i, rig, moves[i, 3], moves[i, 4], moves[i, 5]).transform,
				TravelSpeed = 2, StartFieldView = 60, EndFieldView = 45,
				StraightLookAtTransform = Make("LookAt" + i, rig, 0, 1, 20).transform, isLookAtActive = i != 1
			};
		rig.AddComponent<Fading>().fadeOutTexture = Blank("Fade", 2, 2);
		return Host.Prefab(rig);
	}

	/// <summary>The HUD prefab.</summary>
	static GameObject Hud()
	{
		GameObject hudObject = Make("HUD");
		HudController hud = hudObject.AddComponent<HudController>();
		Sounds(hudObject, 5);
		hud.HudBottomGUI = Make("HudBottom", hudObject);
		hud.HudTopGUI = Make("HudTop", hudObject);
		// The four dials match GetSpeedoMeterHudRangeId: id 0 up to 7000 RPM, then one more per
		// 500. A maxRPM of 7600 gives ceil(600 / 500) = 2.
		for (int i = 0; i < 4; i++) hud.dialTex[i] = Blank("Dial" + i);
		hud.needleTex = Blank("Needle", 128, 16);
		hud.stopAngle = -120;
		hud.topRPMAngle = 120;
		hud.SpeedText = Text("SpeedText", hud.HudBottomGUI, 0.5f, 0.1f);
		hud.GearNumText = Text("GearNumText", hud.HudBottomGUI, 0.5f, 0.2f);
		hud.TimeText = Text("TimeText", hud.HudTopGUI, 0.5f, 0.95f);
		hud.Pedal = Image("Pedal", hud.HudBottomGUI, 1080, 40, 160, 160);
		hud.GearBox = Image("GearBox", hud.HudBottomGUI, 40, 40, 160, 160);
		hud.NitroButton = Image("NitroButton", hud.HudBottomGUI, 240, 40, 110, 110);
		hud.NitroAvailableICon = Image("NitroIcon", hud.HudBottomGUI, 240, 160, 40, 40);
		hud.CountDownObj = Text("CountDown", hudObject, 0.5f, 0.6f).gameObject;
		hud.CountDownBackground = Image("CountDownBackground", hudObject, 540, 380, 200, 120);
		// The countdown background starts hidden.
		hud.CountDownBackground.enabled = false;
		hud.CountDownTextures = new Texture[] { Blank("CountDown") };
		// In the index order Driver.ShiftNow uses: 0 off, 1 on, 2 perfect, 3 over-rev. A bulb's
		// state is found by comparing its texture by reference against these.
		hud.ShiftPointColors = new Texture[] { Blank("BulbOff"), Blank("BulbOn"), Blank("BulbPerfect"), Blank("BulbOverRev") };
		hud.ShiftPointTextures = new GUITexture[4];
		// Four bulbs in a row from x 500, 60 apart; Driver.ShiftNow reads the third and the last.
		for (int i = 0; i < 4; i++) hud.ShiftPointTextures[i] = Image("Bulb" + i, hud.HudBottomGUI, 500 + 60 * i, 220, 50, 50);
		GameObject status = Text("GearStatus", hudObject, 0.5f, 0.7f).gameObject;
		hud.GearChangeStatusEffectObj = status;
		status.AddComponent<GearChangeStatusEffect>();
		hud.MapIndicatorBarTexture = Image("MapBar", hud.HudTopGUI, 340, 660, 600, 20);
		hud.MapPlayerIndicator = Image("MapPlayer", hud.HudTopGUI, 340, 660, 20, 20).gameObject;
		hud.MapPlayerIndicator.AddComponent<CarPositionMap>();
		hud.MapAiIndicator = Image("MapAi", hud.HudTopGUI, 340, 680, 20, 20).gameObject;
		hud.MapAiIndicator.AddComponent<CarPositionMap>();
		hud.SpeedoMeterTexture = Image("Speedometer", hud.HudBottomGUI, 490, 0, 300, 200);
		hud.SpeedoMeterNeedleTexture = Image("SpeedometerNeedle", hud.HudBottomGUI, 630, 0, 20, 150);
		// The flames and frame images are the objects LowHandsetSupport is given to disable.
		hudObject.AddComponent<LowHandsetSupport>().DisableGameobjects = new[] { Image("Flames", hud.HudTopGUI, 0, 600, 300, 120).gameObject, Image("Frame", hud.HudBottomGUI, 0, 0, 1280, 40).gameObject };
		return Host.Prefab(hudObject);
	}

	static void Result()
	{
		// Unlike Race, this does not make the kept objects.
		GameObject gui = Make("GUI");
		gui.AddComponent<GuiPorting>();
		Make("GangDetails").AddComponent<GangDetails>();
		Text("TopHudManager", gui, 0.85f, 0.95f).gameObject.AddComponent<TopHudManager>();

		GameObject left = Make("LeftSide", gui);
		ResultLeftSide leftSide = left.AddComponent<ResultLeftSide>();
		leftSide.LeftBox = ResultBox("LeftBox", left, 0.5f);
		GameObject stats = leftSide.WinStats = Make("WinStats", left);
		ResultLeftStats leftStats = stats.AddComponent<ResultLeftStats>();
		Sounds(stats, 4);
		leftStats.PlayerTexture = Image("PlayerCar", stats, 100, 400, 300, 150);
		leftStats.AiTexture = Image("AiCar", stats, 420, 400, 300, 150);
		string[] names = { "PlayerTopSpeed", "PlayerSixty", "PlayerHundred", "AiTopSpeed", "AiSixty", "AiHundred" };
		leftStats.StatsText = new GUIText[6];
		// The first three labels are the player's at x 0.15 and the last three the AI's at 0.35,
		// each column stepping down 0.05. Label 4, AiSixty, sits at (0.35, 0.45).
		for (int i = 0; i < 6; i++) leftStats.StatsText[i] = Text(names[i], stats, i < 3 ? 0.15f : 0.35f, 0.5f - 0.05f * (i % 3));
		leftStats.PlayerTime = Text("PlayerTime", stats, 0.15f, 0.3f);
		leftStats.AiTime = Text("AiTime", stats, 0.35f, 0.3f);
		leftStats.WinnerImage = Blank("WinnerImage");
		leftStats.LoserImage = Blank("LoserImage");
		// These names are the ones PrintScreen looks up to report the outcome images.
		leftStats.WinnerObj = Image("PlayerOutcome", stats, 100, 560, 200, 60).gameObject;
		leftStats.LoserObj = Image("AiOutcome", stats, 420, 560, 200, 60).gameObject;
		leftSide.BottomStats = Make("BottomStats", left, 0, -0.2f);

		GameObject right = Make("RightSide", gui);
		ResultRightSide rightSide = right.AddComponent<ResultRightSide>();
		rightSide.BoxOpen = ResultBox("BoxOpen", right, 0.5f);
		GameObject bars = rightSide.BarStats = Make("BarStats", right);
		ResultRightStat rightStat = bars.AddComponent<ResultRightStat>();
		Sounds(bars, 2);
		rightStat.Bars = new GameObject[5];
		GUIText[] lines = new GUIText[5];
		string[] lineNames = { "Reward", "PerfectStart", "PerfectShifts", "GoodShifts", "Total" };
		// Each reward line is both a bar and a label, starting at x 1 and spaced 0.08 down from y
		// 0.6. Driver.Result waits until the last one, Total, is at or left of FinalXpos.
		for (int i = 0; i < 5; i++) rightStat.Bars[i] = (lines[i] = Text(lineNames[i], bars, 1, 0.6f - 0.08f * i)).gameObject;
		rightStat.RewardText = lines[0]; rightStat.PerfectStartText = lines[1]; rightStat.PerfectShiftText = lines[2];
		rightStat.GoodShiftText = lines[3]; rightStat.Total = lines[4];

		ResultScreenManager screen = Make("ResultScreenManager", gui).AddComponent<ResultScreenManager>();
		screen.LeftSide = left;
		screen.RightSide = right;
		// Driver taps Restart while fewer races than Options.Races have started, and Next after
		// that.
		screen.NextButton = Image("NextButton", gui, 1050, 20, 200, 80);
		screen.RestartButton = Image("RestartButton", gui, 820, 20, 200, 80);
		screen.BackButton = Image("BackButton", gui, 30, 20, 200, 80);
	}

	/// <summary>A result box: it grows, its lines ease to their places, then it may slide down.</summary>
	static GameObject ResultBox(string name, GameObject parent, float translateTo)
	{
		GameObject go = Make(name, parent);
		ResultBoxOpen box = go.AddComponent<ResultBoxOpen>();
		box.Box = Image(name + "Box", go, 0, 200, 560, 300);
		// Zero height scale, so the box starts flat.
		box.Box.transform.localScale = new Vector3(1, 0, 1);
		box.TopLine = Image(name + "Top", go, 0, 0, 560, 4);
		box.BottomLine = Image(name + "Bottom", go, 0, 0, 560, 4);
		// The bottom line starts at y 1, above the top line at 0.
		box.BottomLine.transform.position = new Vector3(0, 1, 0);
		box.Translate_Y_Point = translateTo;
		return go;
	}
}
