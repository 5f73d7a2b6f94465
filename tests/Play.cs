using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the example's host does, the driver playing.</summary>
static class Play
{
	public static StringWriter Output;

	public static Options With(string args) { return Options.Parse(args.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }

	/// <summary>A whole game, as the README's start command plays it; returns what it printed.</summary>
	public static string Game(string args, int width = 1280, int height = 720)
	{
		Screen.SetResolution(width, height, false);
		Console.SetOut(Output = new StringWriter());
		Program.Play(With(args));
		return Output.ToString();
	}

	/// <summary>Starts a game at level 5, no frame run yet.</summary>
	public static Driver Start(string args, int width = 1280, int height = 720)
	{
		Screen.SetResolution(width, height, false);
		Console.SetOut(Output = new StringWriter());
		Driver driver = new Driver(With(args));
		Program.Start(driver.Options, driver);
		return driver;
	}

	/// <summary>Runs frames, the driver playing, until the condition holds.</summary>
	public static void Until(Driver driver, Func<bool> condition, Action eachFrame = null)
	{
		for (int frame = 0; !condition(); frame++)
		{
			Assert.True(frame < 60 * 120, "the game never got there");
			driver.Act();
			Host.RunFrame();
			if (eachFrame != null) eachFrame();
		}
	}

	public static void Tap(GUITexture button)
	{
		Input.SetTouches(new Touch { position = Driver.Center(button), phase = TouchPhase.Began });
		Host.RunFrame();
	}

	public static Singleton Singleton { get { return GameObject.Find("Singleton").GetComponent<Singleton>(); } }
	public static GameManager Manager { get { return GameObject.Find("GAME MANAGER").GetComponent<GameManager>(); } }
	public static bool CarsReady() { return Application.loadedLevel == 5 && !GameManager.isCinematicsRunning; }
	public static PlayerController Player { get { return Manager.GetPlayerCarObject().GetComponent<PlayerController>(); } }
	public static AiController Ai { get { return Manager.GetAiCarObject().GetComponent<AiController>(); } }
	public static string Shown(string name) { return GameObject.Find(name).guiText.text; }
	public static bool Spawned() { return Application.loadedLevel == 5 && Manager.GetAiCarObject() != null; }
}
