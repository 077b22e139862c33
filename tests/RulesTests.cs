/*
 * The game rules that the GameTests jobs depend on are checked here, mostly by calling
 * MainGameSystem and UnlockChar directly after a fresh launch. Correct taps whichever side the
 * first pending direction asks for, with 1 meaning left. The unlock checks set Round and
 * TotalScore in prefs and then pass a round score to CheckAll.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game's jobs rest on: combo window, level-up step, unlock types and the tap queue.
/// </summary>
public class RulesTests
{
	static MainGameSystem System { get { return Play.Get<MainGameSystem>("GameSystem"); } }

	static string Correct() { return "tap " + (System.Directions[0] == 1 ? "left" : "right"); }

	static void StartRound()
	{
		Play.Launch("game");
		Play.Run("click TouchToStart", "wait 1");
	}

	[Fact]
	public void Combo_CountsTapsWithin015sOfLandingAndRestartsAfter()
	{
		StartRound();
		// Landings 0.12 seconds apart fall inside the 0.15-second window, but the first tap only
		// opens the chain. So three taps give "Combo 2".
		foreach(string wait in new string[] { "wait 0.12", "wait 0.12", "wait 0" })
		{
			Play.Run(Correct(), wait);
		}
		Assert.Equal("Combo 2", Play.Get<UILabel>("Combo").text);
		// After a 0.4-second gap the chain restarts, so two more taps give "Combo 1" while the
		// saved maximum MC stays 2.
		Play.Run("wait 0.4");
		Play.Run(Correct(), "wait 0.12");
		Play.Run(Correct());
		Assert.Equal("Combo 1", Play.Get<UILabel>("Combo").text);
		Assert.Equal(2, PlayerPrefs.GetInt("MC"));
	}

	[Fact]
	public void LevelStep_EveryTenthStepPlaysClearAndSpeedsTheTimer_BossStepsAlternate()
	{
		StartRound();
		string output = "";
		// A round starts at step 1, so nine correct taps reach step 10. The Clear sound plays once
		// there and the timer speed becomes 1.25.
		for(int i = 0; i < 9; i++)
		{
			output += Play.Run(Correct(), "wait 0.3");
		}
		Assert.Equal(10, System.Step);
		Assert.Single(output.Split('\n'), l => l.Trim() == "[sound] Clear");
		Assert.Equal(1.25f, Play.Get<Timmer>("Timer").Speed);
		for(int last = 1; last <= 2; last++)
		{
			// With the last direction forced to 1, NextStep(true) returns 2, and forced to 2 it
			// returns 1. So boss steps always switch sides.
			System.Directions[System.Directions.Count - 1] = last;
			Assert.Equal(3 - last, System.NextStep(true));
		}
	}

	[Fact]
	public void Unlocks_JudgeTotalScoreRoundRunAndRoundCount()
	{
		Play.Launch("game");
		UnlockChar unlock = Play.Get<UnlockChar>("GameEnd");
		// A total of 49 with a round score of 14 leaves both unlocks NF. A total of 50 with 15
		// turns both AF.
		PlayerPrefs.SetInt("TotalScore", 49);
		PlayerPrefs.SetInt("Round", 1);
		unlock.CheckAll(14);
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock6_State"));
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock7_State"));
		PlayerPrefs.SetInt("TotalScore", 50);
		unlock.CheckAll(15);
		Assert.Equal("AF", PlayerPrefs.GetString("Unlock6_State"));
		Assert.Equal("AF", PlayerPrefs.GetString("Unlock7_State"));

		// Type 3: two rounds in a row scoring 10; a gap starts the run again.
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock8_State"));
		// Round 3 scoring 10 starts the run. Round 4 scoring 10 makes two in a row, which turns
		// Unlock8 AF and queues the "Bear" achievement.
		PlayerPrefs.SetInt("Round", 3);
		unlock.CheckAll(10);
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock8_State"));
		PlayerPrefs.SetInt("Round", 4);
		unlock.CheckAll(10);
		Assert.Equal("AF", PlayerPrefs.GetString("Unlock8_State"));
		Assert.Contains("Bear", Enumerable.Range(1, PlayerPrefs.GetInt("GoogleAchievement")).Select(i => PlayerPrefs.GetString("GoogleAchievement_" + i)));

		// Type 4: more rounds than the target.
		PlayerPrefs.SetInt("Round", 5);
		unlock.CheckAll(0);
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock9_State"));
		PlayerPrefs.SetInt("Round", 6);
		unlock.CheckAll(0);
		Assert.Equal("AF", PlayerPrefs.GetString("Unlock9_State"));
	}

	[Fact]
	public void Queue_TapsOfOneFrameAreHandledOneAFrameInOrder()
	{
		StartRound();
		int step = System.Step;
		// Three touches arrive in one frame. Only one is handled in that frame, and the other two
		// follow within the next 0.1 seconds.
		Touch[] touches = System.Directions.Take(3).Select(d => new Touch { phase = TouchPhase.Began, position = new Vector2(d == 1 ? 100 : 700, 240) }).ToArray();
		Engine.Frame(touches, new KeyCode[0]);
		Assert.Equal(step + 1, System.Step);
		Play.Run("wait 0.1");
		Assert.Equal(step + 3, System.Step);
		Assert.True(Play.Get<Character>("Player").Play);
	}
}
