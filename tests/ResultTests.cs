/*
 * Checks the result screen's rewards, bonuses and buttons without playing a race. Screen loads
 * level 6 directly, writes the outcome into the Singleton as level 5 would, then runs one frame
 * and returns the screen's manager. A win gives the player 11 seconds against the AI's 12, and a
 * loss swaps them.
 */
using UnityEngine;
using Xunit;

/// <summary>The result screen's reward rules and buttons, with the race's outcome as level 5 leaves it.</summary>
public class ResultTests
{
	static ResultScreenManager Screen(string args, bool won, System.Action<Singleton> race = null)
	{
		Play.Start(args);
		// The outcome is written after the load but before the first frame, so the result screen
		// reads these values when it first runs.
		Host.LoadLevel(6);
		Play.Singleton.isPlayerFirst = won;
		Play.Singleton.PlayerFinishTime = won ? 11 : 12;
		Play.Singleton.AiFinishTime = won ? 12 : 11;
		if (race != null) race(Play.Singleton);
		Host.RunFrame();
		return GameObject.Find("ResultScreenManager").GetComponent<ResultScreenManager>();
	}

	[Theory]
	[InlineData("--mode 1 --difficulty 1", true, 3000)]
	[InlineData("--mode 1 --difficulty 0", false, 400)]
	[InlineData("--mode 1 --difficulty 1", false, 540)]
	[InlineData("--mode 1 --difficulty 2", false, 700)]
	[InlineData("--mode 0 --defeated 1", true, 23000)]
	[InlineData("--mode 0 --defeated 1", false, 4140)]
	public void RewardByModeDifficultyAndOutcome(string args, bool won, int reward)
	{
		Screen(args, won);
		Assert.Equal(reward.ToString(), Play.Shown("Reward"));
	}

	[Theory]
	[InlineData("--difficulty 1", "210", "126", "72", "3408")]
	[InlineData("--difficulty 1 --new", "35", "21", "12", "3068")]
	public void BonusesArePaidOnTheRewardOrOnTheTutorialsFixedBase(string args, string start, string perfect, string good, string total)
	{
		Screen(args, true, s => { s.isPefectStart = 1; s.NumberOfPerfectShifts = 3; s.NumberOfGoodShifts = 2; });
		Assert.Equal(start, Play.Shown("PerfectStart"));
		Assert.Equal(perfect, Play.Shown("PerfectShifts"));
		Assert.Equal(good, Play.Shown("GoodShifts"));
		Assert.Equal(total, Play.Shown("Total"));
	}

	[Theory]
	[InlineData("--mode 0", true, false, true, 7)]
	[InlineData("--mode 1", true, true, true, 1)]
	[InlineData("--mode 1", false, true, true, 5)]
	[InlineData("--mode 1 --new", true, false, true, 2)]
	[InlineData("--mode 1 --new", false, true, false, 5)]
	public void ButtonsByModeAndOutcome(string args, bool won, bool restart, bool next, int leadsTo)
	{
		ResultScreenManager screen = Screen(args, won);
		Assert.Equal(restart, screen.RestartButton.enabled);
		Assert.Equal(next, screen.NextButton.enabled);
		ResultRightStat stat = GameObject.Find("BarStats").GetComponent<ResultRightStat>();
		// Runs frames until the fifth bar reaches its final x position before tapping, and gives
		// up after 3000 frames.
		for (int frame = 0; stat.Bars[4].transform.position.x > stat.FinalXpos; frame++)
		{
			Assert.True(frame < 3000);
			Host.RunFrame();
		}
		// A test that expects level 5 taps Restart; every other test taps Next.
		Play.Tap(leadsTo == 5 ? screen.RestartButton : screen.NextButton);
		Assert.Equal(leadsTo, Application.loadedLevel);
	}
}
