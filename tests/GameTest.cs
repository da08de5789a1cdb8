using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and PlayerPrefs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: no saved progress and an empty scene.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Application.LoadLevel(0);
		PlayerPrefs.DeleteAll();
		Array.Copy(GameController.fixedscores, GameController.levelscores, GameController.levelscores.Length);
		GameController.totalFails = 0;
		LevelEditorController.isLevelCompleted = false;
		Tutorialhelp.HelpMode = false;
		Tutorialhelp.Helpcount = 0;
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		SelectWorld_BM.selectedWorld = 1;
		BikeUpgrade.current_bike = BikeUpgrade.current_jacket = BikeUpgrade.current_pant = 1;
	}

	protected static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static string Logged(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			act();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
