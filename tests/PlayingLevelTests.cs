/*
 * Plays levels through a scene built by Program.BuildLevelScene: finishing through the finish
 * trigger, crashing through GameController.NotifyLevelFail, continuing by video, and leaving for
 * the menu. StartLevel loads the level, builds the scene, sets SelectedLevel and runs a tenth of a
 * second so the controller is running before any event fires. Finish makes a bike collider with
 * the given tag and sends OnTriggerEnter2D to a new trigger by hand. Shows uses GameObject.Find,
 * which finds only active objects.
 */
using UnityEngine;
using Xunit;

public class PlayingLevelTests : GameTest
{
	GameController game;

	void StartLevel(int level)
	{
		Application.LoadLevel(level);
		game = Program.BuildLevelScene();
		LevelSelection_BikeMaster.SelectedLevel = level;
		Application.RunFrames(0.1f);
	}

	static void Finish(string tag = "Untagged", bool isEditor = false)
	{
		Collider2D bike = Make<Collider2D>("BikeCollisionBody");
		bike.tag = tag;
		LevelFinishTrigger trigger = Make<LevelFinishTrigger>("FinishLine");
		trigger.isEditor = isEditor;
		trigger.gameObject.SendMessage("OnTriggerEnter2D", bike);
	}

	static bool Shows(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void FinishingLevelOneBanksScoreUnlocksLevelTwoAndPays()
	{
		StartLevel(1);
		Finish();
		Assert.Equal(1000, PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
		Assert.Equal(2, PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked));
		Assert.Equal(2, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked));
		Assert.Equal(2000, StoreManager.totalCoins);
		// A first finish of level 1 gives a score of 1000 and 2000 cash, and the total equals the
		// level score.
		Assert.Equal(new[] { "Level Score :   1000", "Cash Reward :   2000", "Total Score :   1000" }, System.Array.ConvertAll(game.summaryTxts, t => t.text));
		Assert.False(SoundManager.obj.bgmSource.isPlaying);
		Assert.Equal("finish", SoundManager.obj.source1.clip.name);

		// At 0.4 seconds only the first end effect exists. By 1.6 seconds the third effect and the
		// complete page have appeared.
		Application.RunFrames(0.4f);
		Assert.True(Shows("FinishParticles(Clone)") && Shows("EndEffect1(Clone)"));
		Assert.False(Shows("EndEffect2(Clone)") || Shows("LevelCompletePage"));
		Application.RunFrames(1.2f);
		Assert.True(Shows("EndEffect3(Clone)") && Shows("LevelCompletePage"));
	}

	[Fact]
	public void FinishRulesReplayOpponentAndDailyChallenge()
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 2);
		StartLevel(1);
		// An opponent crossing the line does not complete the level. Level 2 was already unlocked,
		// so finishing level 1 is a replay and pays no cash.
		Finish("Opponent");
		Assert.False(GameController.isLevelCompleted);
		Finish();
		Assert.Equal(0, StoreManager.totalCoins);
		Assert.Equal("Cash Reward :   0", game.summaryTxts[1].text);

		StartLevel(2);
		// In the daily challenge the summary shows 1000 cash, but no coins are added.
		DailyChallangePage_BM.isDailyChalLevelPlaying = true;
		Finish();
		Assert.Equal(0, StoreManager.totalCoins);
		Assert.Equal("Cash Reward :   1000", game.summaryTxts[1].text);
	}

	[Fact]
	public void EditorFinishCompletesTheRunOnceOrCountsAHelpStep()
	{
		Tutorialhelp help = Make<Tutorialhelp>("Tutorial");
		help.helps = new[] { new GameObject("Help0"), new GameObject("Help1") };
		Tutorialhelp.HelpMode = true;
		// In help mode an editor finish moves the tutorial one step and swaps Help0 for Help1
		// instead of completing. Outside help mode the completion is logged once, and a repeat
		// finish logs nothing.
		Finish(isEditor: true);
		Assert.Equal(1, Tutorialhelp.Helpcount);
		Assert.True(Shows("Help1") && !Shows("Help0"));
		Assert.False(LevelEditorController.isLevelCompleted);

		Tutorialhelp.HelpMode = false;
		Assert.Contains("editor level completed", Logged(() => Finish(isEditor: true)));
		Assert.True(LevelEditorController.isLevelCompleted);
		Assert.DoesNotContain("editor level completed", Logged(() => Finish(isEditor: true)));
	}

	[Fact]
	public void CrashShowsTheContinueCountdownThenFailsForGood()
	{
		StartLevel(1);
		GameController.NotifyLevelFail();
		Assert.True(Shows("PreFailPage"));
		// After 2.5 seconds the continue ring is about half full. A second fail report and 2.6
		// more seconds remove the countdown, show both fail pages and leave level 1's score at
		// 900. The music stops within the next 5 seconds.
		Application.RunFrames(2.5f);
		Assert.InRange(game.ContimueTime_img.fillAmount, 0.45f, 0.55f);
		GameController.NotifyLevelFail();
		Application.RunFrames(2.6f);
		Assert.False(Shows("PreFailPage"));
		Assert.True(Shows("FailPage") && Shows("LevelFail"));
		Assert.Equal(900, GameController.levelscores[0]);
		Assert.True(SoundManager.obj.bgmSource.isPlaying);
		Application.RunFrames(5f);
		Assert.False(SoundManager.obj.bgmSource.isPlaying);
		Assert.Equal("fail", SoundManager.obj.source1.clip.name);

		// A full fail turns 550 into 500.
		GameController.levelscores[0] = 550;
		game.MakeFullFail();
		Assert.Equal(500, GameController.levelscores[0]);
	}

	[Fact]
	public void ContinueByVideoReloadsTheLevelOrMakesTheFailFinal()
	{
		StartLevel(1);
		GameController.NotifyLevelFail();
		// Without a watched video, resuming goes straight to the fail page and the level still
		// ends at 900.
		game.watchVideoResume();
		Assert.True(Shows("FailPage"));
		Application.RunFrames(6f);
		Assert.Equal(900, GameController.levelscores[0]);

		StartLevel(1);
		GameController.NotifyLevelFail();
		// With a watched video, resuming reloads level 1, destroys this controller, and the new
		// run does not count as failed.
		AdManager.instance.videoWatched = true;
		game.watchVideoResume();
		Assert.False(game);
		Assert.Equal(1, Application.loadedLevel);
		Application.RunFrames(6f);
		Assert.False(GameController.isLevelFailed);

		StartLevel(1);
		// The same happens through the reward callback: a failed video shows the fail page, and a
		// successful one reloads the level.
		AdManager.instance.VideoRewardType = AdManager.RewardType.Resume;
		CallbacksController.instance.VideoRewardCallback(false);
		Assert.True(Shows("FailPage"));
		CallbacksController.instance.VideoRewardCallback(true);
		Assert.False(game);
	}

	[Fact]
	public void GoHomeLoadsTheMenuAndMoreGamesAsksTheAdLayer()
	{
		StartLevel(1);
		Assert.Contains("AdManager: ShowMoreGames", Logged(game.moreGames));
		// GoHome resets the fail count, loads the menu scene and destroys the level's controller.
		GameController.totalFails = 4;
		game.GoHome();
		Assert.Equal("2StuntmasterMenu", Application.loadedLevelName);
		Assert.Equal(0, GameController.totalFails);
		Assert.False(game);
	}
}
