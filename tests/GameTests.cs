/*
 * Drives whole games through Play and checks what they print, the Singleton's counters and
 * dollars, and which level comes next. Game runs a full game in one call and returns its console
 * text; the tests read numbers out of that text with Line. Start and Until run a game frame by
 * frame instead, so a test can look at the tutorial boxes, the time scale or the spawned car after
 * each frame. All the tests share the engine's static state, so each one begins by resetting the
 * output and the resolution.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Whole games through the example's levels, as the README's start command plays them.</summary>
public class GameTests
{
	/// <summary>
	/// Reads the number that follows "name:", optionally with "$", so "Reward: $ 3000" gives 3000.
	/// The first match wins. If nothing matches, the group is empty and int.Parse throws, which
	/// fails the test.
	/// </summary>
	static int Line(string output, string name) { return int.Parse(Regex.Match(output, name + @": \$? ?(\d+)").Groups[1].Value); }

	[Fact]
	public void QuickRaceIsWonWithPerfectShiftsAndLostWithEarlyOnes()
	{
		string won = Play.Game("--car 3 --shift perfect");
		Assert.Contains("FinishMessage: YOU WIN!", won);
		Assert.Contains("PlayerOutcome shows WinnerImage", won);
		// Matches the reward that ResultTests expects for a mode 1, difficulty 1 win (3000); the
		// loss below matches its 540.
		Assert.Equal(3000, Line(won, "Reward"));
		// The total shown on the result screen must be the same figure as the HUD's dollar display
		// and the Singleton's dollars.
		Assert.Equal(Line(won, "Total"), Line(won, "TopHudManager"));
		Assert.Equal(Line(won, "Total"), Play.Singleton.Dollars);
		Assert.Contains("== level 1", won);

		string lost = Play.Game("--car 3 --shift early");
		Assert.Contains("FinishMessage: YOU LOSE!", lost);
		Assert.Contains("PlayerOutcome shows LoserImage", lost);
		Assert.Equal(540, Line(lost, "Reward"));
	}

	[Fact]
	public void CareerWinAgainstAGangPaysItsRewardAndRaisesTheDefeatedCount()
	{
		string output = Play.Game("--mode 0 --defeated 2 --car 6 --upgrade 5");
		Assert.Contains("FinishMessage: YOU WIN!", output);
		Assert.Equal(36000, Line(output, "Reward"));
		// The analytics count is the old defeated count plus one: 2 becomes 3.
		Assert.Contains("[analytics] event: Times Gangster 3 Defeated", output);
		Assert.Equal(3, Play.Singleton.GetNumberOfOpponentsDefeated());
		Assert.Equal(Line(output, "Total"), Play.Singleton.Dollars);
		Assert.Contains("== level 7", output);
	}

	[Fact]
	public void NewPlayersFirstRaceIsOnCar4WithTheTutorialAndAnAdAfterIt()
	{
		Driver driver = Play.Start("--new --car 2");
		List<string> shown = new List<string>();
		int car = -1;
		bool pausedByTip = false;
		// Each frame collects every distinct text shown in either dialogue box and notes whether
		// the normal box was ever up while time was stopped. It also records the number of the
		// player's car once the cars exist.
		Play.Until(driver, () => Levels.LeftFor >= 0, () =>
		{
			foreach (GameObject box in new[] { TutorialManager.TutObj.NormalDialogueBox, TutorialManager.TutObj.GuideDialogueBox })
				if (box.activeSelf && !shown.Contains(box.guiText.text)) shown.Add(box.guiText.text);
			pausedByTip |= TutorialManager.TutObj.NormalDialogueBox.activeSelf && Time.timeScale == 0;
			if (Play.Spawned()) car = Play.Manager.GetPlayerCarObject().GetComponent<CarSpecifications>().CarNumber;
		});
		Assert.Equal(4, car);
		Assert.Equal(4, shown.Count);
		Assert.True(pausedByTip);
		string output = Play.Output.ToString();
		// Looks for the ad only in the text before the first "== level 6". If that marker is
		// missing, IndexOf gives -1 and Substring throws.
		Assert.Contains("[ads] Unity Ads interstitial asked for", output.Substring(0, output.IndexOf("== level 6")));
		Assert.Equal(2, Levels.LeftFor);
	}

	[Fact]
	public void RestartRunsASecondRaceWithTheAdAfterIt()
	{
		// Three parts mean that "== level 5" was printed exactly twice: races[1] is the first race
		// and races[2] is the second.
		string[] races = Play.Game("--races 2").Split("== level 5");
		Assert.Equal(3, races.Length);
		Assert.DoesNotContain("[ads]", races[1]);
		Assert.Contains("[ads] Unity Ads interstitial asked for", races[2]);
		Assert.Equal(2, Play.Singleton.GetNumberOfGamesPlayed());
		Assert.Equal(0, Singleton.RestartCount);
		Assert.Contains("== level 1", races[2]);
	}

	[Fact]
	public void TheLevelsOwnComponents()
	{
		Driver driver = Play.Start("", 480, 320);
		Play.Until(driver, () => GameObject.Find("HUD") != null);
		// One more frame after the HUD appears, so the HUD's components have run before the
		// checks.
		Host.RunFrame();
		// LowHandsetSupport: a small screen takes the HUD's decorations away.
		Assert.Null(GameObject.Find("Flames"));
		Assert.NotNull(GameObject.Find("Pedal"));
		// RearSystem: the rear view is kept in level 1 only.
		Assert.False(Play.Manager.GetPlayerCarObject().GetComponent<RearSystem>().RearSystemObj.activeSelf);
		// FinishLine: whatever reaches the end of the track is destroyed.
		Play.Manager.GetAiCarObject().transform.position = GameObject.Find("TrackEnd").transform.position;
		Host.RunFrame();
		Assert.True(Play.Manager.GetAiCarObject() == null);
		Assert.True(Play.Manager.GetPlayerCarObject() != null);
	}
}
