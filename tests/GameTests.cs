/*
 * The game scene's behaviour is checked from the outside. Each test starts a fresh launch with
 * Play.Launch, then drives the scene with text commands through Play.Run (click, wait, tap, key,
 * send). Results are read from saved PlayerPrefs values, objects found by name, captured console
 * output and the Host.Screenshot lines. Correct and Wrong turn the next pending direction into a
 * tap, and StartRound and LoseRound chain those commands into a whole round. A launch clears saved
 * values unless keepPrefs is true, so G10 and G13 relaunch with true to see what the first launch
 * saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's jobs, driven through the scene the example builds, as the commands do.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Both properties look the object up by name on every access, so after a relaunch they return
	/// the new scene's component and not a stale one.
	/// </summary>
	static MainGameSystem System { get { return Play.Get<MainGameSystem>("GameSystem"); } }
	static Character Player { get { return Play.Get<Character>("Player"); } }

	/// <summary>
	/// A first direction of 1 means a left tap and any other value means right, and Wrong picks the
	/// opposite side. For example, with Directions[0] == 2, Correct gives "tap right" and Wrong
	/// gives "tap left".
	/// </summary>
	static string Correct() { return "tap " + (System.Directions[0] == 1 ? "left" : "right"); }
	static string Wrong() { return "tap " + (System.Directions[0] == 1 ? "right" : "left"); }

	/// <summary>
	/// Matching the path followed by ":" or " " stops "Score" from also matching a longer name such
	/// as "ScoreX". Text lines use the colon form, and sprite lines use the space form, as in
	/// "UI/Options/BGM_B [btn_02]". Null means nothing at that path is on screen, which the tests
	/// use to check that a panel has closed.
	/// </summary>
	static string Shown(string path)
	{
		return Host.Screenshot().FirstOrDefault(l => l.StartsWith(path + ":") || l.StartsWith(path + " "));
	}

	static string StartRound()
	{
		// One second is the time G2 shows the fade needs before the player can act.
		return Play.Run("click TouchToStart", "wait 1");
	}

	static string LoseRound()
	{
		// A tap on the side that does not match ends the round, and the one-second wait lets the
		// results screen appear. The captured output is returned so tests can check sounds printed
		// during the loss.
		return Play.Run(Wrong(), "wait 1");
	}

	[Fact]
	public void G1_LaunchSeedsDefaultsShowsTheTitleAndRegistersWithTheSdk()
	{
		// Launch cleared every saved value first, so the values below are the ones the game seeds
		// on a first launch.
		string output = Play.Launch("game");
		Assert.Equal(1, PlayerPrefs.GetInt("sound_bgm"));
		Assert.Equal(1, PlayerPrefs.GetInt("sfx"));
		Assert.Equal(9, PlayerPrefs.GetInt("Char3_2"));
		Assert.Equal(15, PlayerPrefs.GetInt("Unlock"));
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock7_State"));
		Assert.Contains("[sound] BGM", output);
		Assert.Equal("UI/Title/TouchToStart: \"Touch to start\"", Shown("UI/Title/TouchToStart"));
		Assert.Contains("BannerAdsBridge.registerBannerAd(banner, Size320x50)", output);
		Assert.Contains("AppEventsBridge.report(banner)", output);
		// Single throws unless exactly one recorded native call contains addCallback, so this also
		// checks that the purchase callback is registered only once.
		Assert.Contains("PurchaseStatusCallbackCallbackProxy", NativeSdk.Calls.Single(c => c.Contains("addCallback")));
		Assert.Single(NativeSdk.Groups);
	}

	[Fact]
	public void G2_RoundsStartBehindTheFadeAndLaterRoundsStartReset()
	{
		Play.Launch("game");
		Play.Run("click TouchToStart");
		// Straight after the click the fade still covers the screen. Play is only checked after
		// the one-second wait.
		Assert.True(GameObject.Find("Fade").renderer.enabled);
		Play.Run("wait 1");
		Assert.True(Player.Play);
		Assert.False(GameObject.Find("Fade").renderer.enabled);
		Assert.Equal("Score: \"Lv.1\"", Shown("Score"));
		Play.Run(Correct(), "wait 0.3");
		Play.Run(Correct(), "wait 0.3");
		// Two correct taps first mean the second round's reset has to undo a moved player, a
		// raised level and a spent timer.
		LoseRound();
		Assert.False(Player.Play);

		// On the results screen, Play starts round 2 (Fade.Round becomes 2). Every value checked
		// below is back at its round-1 start: x -2, Lv.1, 10 seconds, step 1, 8 monsters pooled,
		// mountains at x 0.
		Play.Run("click Play", "wait 1");
		Assert.True(Player.Play);
		Assert.Equal(2, Play.Get<Fade>("Fade").Round);
		Assert.Equal(new Vector3(-2, 0, 0), Player.transform.position);
		Assert.Equal("Score: \"Lv.1\"", Shown("Score"));
		Assert.Equal(10, Play.Get<Timmer>("Timer").TimeLeft);
		Assert.Equal(1, System.Step);
		Assert.Equal(8, GameObject.Find("Pool").GetComponentsInChildren<TrapPersonal>().Length);
		Assert.Equal(0, GameObject.Find("Mountains").transform.position.x);
	}

	[Fact]
	public void G3_TheRightSideScoresPlaysItsSoundAndKnocksTheMonsterAway()
	{
		Play.Launch("game");
		StartRound();
		// The side is read before the tap, so the checks below refer to this tap and not to
		// whatever Directions holds afterwards.
		int side = System.Directions[0];
		// The monster numbered 1 is the one this first correct tap hits.
		TrapPersonal monster = GameObject.Find("Pool").GetComponentsInChildren<TrapPersonal>().Single(t => t.number == 1);
		float height = monster.transform.position.y;
		string output = Play.Run(Correct());
		Assert.Contains(side == 1 ? "[sound] Blue" : "[sound] Red", output);
		Assert.Equal(side == 1 ? "attack_down" : "skill_down", Play.Get<UITexture>(side == 1 ? "Attack" : "Skill").mainTexture.name);
		Play.Run("wait 0.5");
		Assert.Equal("Score: \"Lv.2\"", Shown("Score"));
		Assert.Equal(new Vector3(-1, 0, 0), Player.transform.position);
		Assert.False(monster.gameObject.activeSelf);
		// The hit monster is hidden and moved up by 1.2 units. The comparison is rounded to 3
		// decimals.
		Assert.Equal(height + 1.2f, monster.transform.position.y, 3);
		Assert.True(Player.Play);
	}

	[Fact]
	public void G4_TheWrongSideEndsTheRoundWithResultsAndSavedTotals()
	{
		Play.Launch("game");
		StartRound();
		// One correct tap before the wrong one leaves 3 as the round's score, total and best, as
		// asserted below.
		Play.Run(Correct(), "wait 0.3");
		string output = LoseRound();
		Assert.Contains("[sound] GameOver", output);
		Assert.Contains("[sound] BGM stops", output);
		Assert.False(Play.Get<AudioSource>("BGM").isPlaying);
		// Round counts finished rounds, so one lost round gives 1.
		Assert.Equal(3, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Round"));
		Assert.Equal(3, PlayerPrefs.GetInt("Best"));
		Assert.Equal("UI/Results/Best: \"3\"", Shown("UI/Results/Best"));
		Assert.Equal("UI/Results/Score: \"3\"", Shown("UI/Results/Score"));
		Assert.Equal("UI/Results/Combo: \"0\"", Shown("UI/Results/Combo"));
	}

	[Fact]
	public void G5_TimeRunningOutEndsTheRound()
	{
		Play.Launch("game");
		StartRound();
		// Eleven seconds is more than the 10 seconds a round starts with (see G2), so the timer
		// runs out with no further taps.
		Play.Run(Correct(), "wait 11");
		Assert.False(Player.Play);
		Assert.False(Play.Get<Timmer>("Timer").Play);
		Assert.Equal(1, PlayerPrefs.GetInt("Round"));
		Assert.NotNull(Shown("UI/Results/Play"));
	}

	[Fact]
	public void G6_AMetConditionTurnsAFAndItsCharacterBecomesSelectable()
	{
		Play.Launch("game");
		Assert.Equal("NF", Play.Get<UnlockChar>("GameEnd").getLast(1));
		// A total of 49 is one short of the 50 that RulesTests shows turns Unlock6 AF. The round
		// played next raises the total past it, while Unlock7 stays NF.
		PlayerPrefs.SetInt("TotalScore", 49);
		PlayerPrefs.SetInt("Round", 0);
		StartRound();
		LoseRound();
		Assert.Equal("AF", PlayerPrefs.GetString("Unlock6_State"));
		Assert.Equal("NF", PlayerPrefs.GetString("Unlock7_State"));
		// One Select_Right from the first page reaches character 1. Its state is now saved as 1,
		// its label reads "unlocked", and the Select collider is enabled.
		Play.Run("click Character", "wait 0.5", "click Select_Right", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("Char1_States"));
		Assert.Equal("UI/CharacterSelect/State: \"unlocked\"", Shown("UI/CharacterSelect/State"));
		Assert.True(Play.Get<Collider>("Select").enabled);
	}

	[Fact]
	public void G7_CharacterSelectPagesAroundShowsConditionsAndSelects()
	{
		Play.Launch("game");
		Play.Run("click Character", "wait 0.5");
		Assert.Equal("UI/CharacterSelect/State: \"unlocked\"", Shown("UI/CharacterSelect/State"));
		// Paging left from the first page wraps round to page 7.
		Play.Run("click Select_Left", "wait 0.2");
		Assert.Equal(7, Play.Get<Button>("UI").CharacterPage);
		Assert.Equal("UI/CharacterSelect/Condition1: \"Total\"", Shown("UI/CharacterSelect/Condition1"));
		Assert.Equal("UI/CharacterSelect/Target1: \"1000\"", Shown("UI/CharacterSelect/Target1"));
		// The host reports "collider off" for the click because Select is disabled on the locked
		// page 7.
		Assert.Contains("collider off", Play.Run("click Select"));
		// From page 7, four right clicks wrap round through 0, 1 and 2 to page 3.
		Play.Run("click Select_Right", "click Select_Right", "click Select_Right", "click Select_Right", "wait 0.2");
		Assert.Equal(3, Play.Get<Button>("UI").CharacterPage);
		Assert.Equal("UI/CharacterSelect/State: \"or\"", Shown("UI/CharacterSelect/State"));
		Assert.Equal("UI/CharacterSelect/Target1: \"10(2)\"", Shown("UI/CharacterSelect/Target1"));

		// The wait lets the page pick up the changed state, so Select accepts the click that
		// follows.
		PlayerPrefs.SetInt("Char3_States", 1);
		Play.Run("wait 0.2", "click Select", "wait 0.5");
		// Selecting saves the page and swaps the player's material, scale and animation frames to
		// character 3, then returns to the title.
		Assert.Equal(3, PlayerPrefs.GetInt("CharacterPage"));
		Assert.Equal("Character3", Player.renderer.material.name);
		Assert.Equal(0.26f, Player.transform.localScale.x, 3);
		Assert.Equal("3_001", Player.GetComponent<ChangeCharacter>().ani[0].name);
		Assert.NotNull(Shown("UI/Title/TouchToStart"));
	}

	[Fact]
	public void G8_OptionsToggleAndSaveTheSoundSettings()
	{
		Play.Launch("game");
		Play.Run("click Option", "wait 0.5", "click BGM_B", "wait 0.6");
		Assert.Equal(0, PlayerPrefs.GetInt("sound_bgm"));
		Assert.True(Play.Get<AudioSource>("BGM").mute);
		Assert.Equal("UI/Options/BGM_Label: \"off\"", Shown("UI/Options/BGM_Label"));
		Assert.Equal("UI/Options/BGM_B [btn_02]", Shown("UI/Options/BGM_B"));
		// SFX_B is clicked twice, so the setting is switched off and back on. It ends saved as 1,
		// with the Red source unmuted and the btn_01 sprite.
		Play.Run("click SFX_B", "click SFX_B", "wait 0.6");
		Assert.Equal(1, PlayerPrefs.GetInt("sfx"));
		Assert.False(Play.Get<AudioSource>("Red").mute);
		Assert.Equal("UI/Options/SFX_B [btn_01]", Shown("UI/Options/SFX_B"));
		Play.Run("click Back", "wait 0.5");
		Assert.NotNull(Shown("UI/Title/Option"));
		Assert.Null(Shown("UI/Options/Back"));
	}

	[Fact]
	public void G9_EscapeOpensTheQuitDialogNoResumesYesQuits()
	{
		Play.Launch("game");
		StartRound();
		Play.Run("key escape");
		Assert.True(GameObject.Find("Quit").activeSelf);
		Assert.Null(GameObject.Find("UI"));
		Assert.False(Player.Play);
		// While the dialog is open, the game is frozen with a time scale of 0.001 instead of 0.
		// The player is stopped and the UI root is hidden.
		Assert.Equal(0.001f, Time.timeScale);
		Play.Run("click No");
		Assert.Null(GameObject.Find("Quit"));
		Assert.True(Player.Play);
		Assert.Equal(1, Time.timeScale);
		// A second escape closes the dialog it opened, so nothing stays on screen.
		Play.Run("key escape", "key escape");
		Assert.Null(GameObject.Find("Quit"));
		Play.Run("key escape", "click Yes");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void G10_BoughtRemoveAdHidesTheButtonAndAdEventsFromTheNextLaunch()
	{
		Play.Launch("game");
		// Paid makes the native purchase succeed. The second launch keeps prefs, so it sees the
		// saved purchase and skips the banner and ad events.
		NativeSdk.Paid = true;
		Play.Run("click RemoveAd");
		string output = Play.Launch("game", true);
		Assert.Null(GameObject.Find("RemoveAd"));
		Assert.DoesNotContain("report(banner)", output);
		Assert.False(GameObject.Find("BannerSpace").renderer.enabled);
		Play.Run("send UI chat");
		Assert.DoesNotContain(NativeSdk.Calls, c => c.Contains("featured"));
	}

	[Fact]
	public void G11_PlayGamesSignsInShowsScreensAndReplaysQueuedReports()
	{
		Play.Launch("game");
		StartRound();
		LoseRound();
		// The round-end achievements were queued in prefs because Play Games was not signed in
		// yet. Two entries are counted, and the second is the rounds-played one with type 2.
		Assert.Equal(2, PlayerPrefs.GetInt("GoogleAchievement"));
		Assert.Equal("ach_rounds_played", PlayerPrefs.GetString("GoogleAchievement_2"));
		Assert.Equal(2, PlayerPrefs.GetInt("GoogleAchievement_2_Type"));
		// The first leaderboard click signs in, shows the screen and replays both queued reports,
		// which empties the queue back to 0.
		string output = Play.Run("click Back2", "wait 0.5", "click LeaderBoard", "wait 0.1");
		Assert.Contains("[play games] sign in", output);
		Assert.Contains("[play games] leaderboards screen", output);
		Assert.Contains("[play games] achievement ach_first_round progress 100", output);
		Assert.Contains("[play games] achievement ach_rounds_played increment 1", output);
		Assert.Equal(0, PlayerPrefs.GetInt("GoogleAchievement"));
		output = Play.Run("click Achievement", "click TouchToStart", "wait 1");
		// This time the player is signed in, so the round's scores go straight to the leaderboards
		// and nothing is queued.
		output += LoseRound();
		Assert.Contains("[play games] achievements screen", output);
		Assert.Contains("[play games] score 2 to leaderboard leaderboard_level", output);
		Assert.Contains("[play games] score 4 to leaderboard leaderboard_total", output);
		Assert.Equal(0, PlayerPrefs.GetInt("GoogleAchievement"));
	}

	[Fact]
	public void G12_EventButtonsAndMessagesReportToTheSdk()
	{
		Play.Launch("game");
		string output = Play.Run("click MoreGames", "click PrivacyPolicy", "click CustomerSupport", "send UI HasMoreapps", "send UI ShowMoreApps",
			"send UI ShowCustomerSupport", "send UI chat", "send UI stage3", "send UI stage5", "send UI stage10");
		foreach(string reported in new string[] { "moreapps", "PrivacyPolicy_Android", "customersupport", "featured", "stage3", "stage5", "stage10" })
		{
			Assert.Contains("AppEventsBridge.report(" + reported + ")", output);
		}
		Assert.Contains("TakeoversBridge.hasTakeover(moreapps)", output);
		// SpecialAchievement_Multiply queues its id as the first achievement entry.
		Play.Run("send GameEnd SpecialAchievement_Multiply ach_special", "send GameSystem SetGameDirection Left");
		Assert.Equal("ach_special", PlayerPrefs.GetString("GoogleAchievement_1"));
		Assert.Equal("Left", System.Game_Direction);
		Play.Run("send GameSystem SetGameDirection Top");
		// In the Top direction, each NextStep(false) creates a monster. Subtracting 0.4 for side 2
		// removes the side offset, so two successive monsters must differ in height by exactly 1.
		float[] heights = new float[2];
		for(int i = 0; i < 2; i++)
		{
			int side = System.NextStep(false);
			heights[i] = GameObject.Find("Pool").GetComponentsInChildren<TrapPersonal>().Single(t => t.number == System.monsterCreate).transform.position.y - (side == 2 ? 0.4f : 0);
		}
		Assert.Equal(1, heights[1] - heights[0], 3);
		Play.Run("send GameEnd DeleteAll");
		// DeleteAll removes even the seeded defaults such as Unlock.
		Assert.False(PlayerPrefs.HasKey("Unlock"));
	}

	[Fact]
	public void G13_SceneryFollowsThePlayer()
	{
		Play.Launch("game");
		Assert.Equal("English", Localization.language);
		Assert.True(GameObject.Find("BannerSpace").renderer.enabled);
		Play.Run("wait 1.2");
		// 1.2 seconds after launch, the title button's scale tween is part-way through its cycle,
		// between 0.5 and 0.95.
		Assert.InRange(Play.Get<TweenScale>("TouchToStart").tweenFactor, 0.5f, 0.95f);
		Texture frame = GameObject.Find("Pool").GetComponentsInChildren<Renderer>()[0].material.mainTexture;
		Play.Run("wait 0.25");
		// A quarter of a second later the first pooled monster shows a different texture, so its
		// animation advances while idle.
		Assert.NotEqual(frame, GameObject.Find("Pool").GetComponentsInChildren<Renderer>()[0].material.mainTexture);
		Assert.Null(GameObject.Find("Attack"));
		StartRound();
		Assert.True(GameObject.Find("Attack").activeSelf);
		// The Skill button sits at x 300, to within 1 unit.
		Assert.Equal(300, GameObject.Find("Skill").transform.position.x, 1);
		// The "collider off" report shows that the Option button is disabled during a round.
		Assert.Contains("collider off", Play.Run("click Option"));
		// Twelve correct taps 0.12 seconds apart each land within the combo window. The first tap
		// only starts the chain (see RulesTests), so the combo reaches 11, and the camera moves to
		// x 13.
		for(int i = 0; i < 12; i++)
		{
			Play.Run(Correct(), "wait 0.12");
		}
		Assert.Equal(13, GameObject.Find("Main Camera").transform.position.x);
		Assert.True(GameObject.Find("Mountains").transform.position.x < -1);
		// The two ground pieces stay 30 units apart as the scenery scrolls.
		Assert.Equal(30, GameObject.Find("Ground0").transform.position.x - GameObject.Find("Ground").transform.position.x);
		Assert.Contains(GameObject.Find("Clouds").GetComponentsInChildren<UITexture>(), c => c.transform.position.x > 20);
		Assert.Equal("MaxCombo: \"MaxCombo. 11\"", Shown("MaxCombo"));
		Assert.Equal("UI/Battle/Combo: \"Combo 11\"", Shown("UI/Battle/Combo"));
		// The combo label disappears once a second passes without a tap.
		Play.Run("wait 1");
		Assert.Null(Shown("UI/Battle/Combo"));

		Play.Run("send Background ChangeBg");
		string background = GameObject.Find("Background").renderer.material.name;
		Assert.NotEqual("background0", background);
		// The relaunch keeps prefs, so the changed background comes back after the restart.
		Play.Launch("game", true);
		Assert.Equal(background, GameObject.Find("Background").renderer.material.name);

		// After twelve more seconds, a cloud shows the cloud0 sprite.
		Play.Run("wait 12");
		Assert.Contains(Host.Screenshot(), l => l.EndsWith("[cloud0]"));
	}
}
