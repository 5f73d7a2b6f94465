using System;
using UnityEngine;

/// <summary>
/// The host: starts the game at level 5 and runs frames at 60 a second, the Driver playing, until
/// the game leaves for a level outside this project or the player is done.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Options options;
		try { options = Options.Parse(args); }
		catch (Exception e) { Console.Error.WriteLine(e.Message + "\n" + Options.Usage); return 2; }
		Play(options);
		return 0;
	}

	/// <summary>Plays a new game with these choices; returns the driver, for what it saw.</summary>
	public static Driver Play(Options options, int maxFrames = 60 * 60 * 10)
	{
		Driver driver = new Driver(options);
		Start(options, driver);
		for (int frame = 0; frame < maxFrames && Levels.LeftFor < 0 && !driver.Done; frame++)
		{
			driver.Act();
			Host.RunFrame();
		}
		if (Levels.LeftFor < 0) PrintScreen();
		return driver;
	}

	/// <summary>A new start of the game: its statics as the app starts them, then level 5.</summary>
	public static void Start(Options options, Driver driver)
	{
		Host.Clear();
		Levels.Options = options;
		Levels.LeftFor = -1;
		Singleton.CurrentScene = Singleton.NumberOfGamePlayedBeforeAds = Singleton.LoseCount = Singleton.RestartCount = 0;
		Singleton.PlayerGameCount_Win = Singleton.PlayerGameCount_Lose = 0;
		Singleton.ShowResultScreenAd = UnityAdsManager.isShowAdRequired = GameManager.isRaceStarted = ResultLeftSide.AreStagesCompleted = false;
		Host.BuildLevel = level => { if (level == 5) driver.RacesStarted++; Levels.Build(level); };
		Host.LevelEnding = PrintScreen;
		Host.LoadLevel(5);
	}

	/// <summary>Every GUIText showing, and the image in each of the result screen's outcome boxes.</summary>
	public static void PrintScreen()
	{
		Console.WriteLine("-- on screen at the end of level " + Application.loadedLevel + ":");
		foreach (GUIText label in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (label.enabled && label.text != "") Console.WriteLine("   " + label.name + ": " + label.text.Replace("\n", " "));
		foreach (string box in new[] { "PlayerOutcome", "AiOutcome" })
		{
			GameObject outcome = GameObject.Find(box);
			if (outcome != null && outcome.guiTexture.texture != null) Console.WriteLine("   " + box + " shows " + outcome.guiTexture.texture.name);
		}
	}
}
