/*
 * Builds a level's objects in code, runs one second of frames, sends OnTriggerEnter2D with the
 * bike's collider to the finish line, then runs two more seconds. It prints the three summary
 * texts and whether each result page is active. Pages are made inactive, so GameObject.Find
 * reports them hidden until something activates them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for one level: builds the level scene in code, as the scene file would, runs
/// frames and delivers the one physics event, the player's bike entering the finish trigger.
/// </summary>
public class Program
{
	/// <summary>
	/// An inactive page gives the components added to it no Awake or OnEnable until the page is
	/// activated.
	/// </summary>
	public static GameObject Page(string name)
	{
		GameObject page = new GameObject(name);
		page.SetActive(false);
		return page;
	}

	public static GameController BuildLevelScene()
	{
		// Each object here is active, so adding a component runs its Awake at once. That sets
		// statics such as AdManager.instance and SoundManager.obj before any frame runs.
		GameObject ads = new GameObject("AdManager");
		ads.AddComponent<AdManager>();
		ads.AddComponent<CallbacksController>();

		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.bgmSource = sound.gameObject.AddComponent<AudioSource>();
		sound.bgmSource.clip = new AudioClip { name = "music" };
		sound.bgmSource.Play();
		sound.source1 = sound.gameObject.AddComponent<AudioSource>();
		sound.source3 = sound.gameObject.AddComponent<AudioSource>();
		sound.bikeSource = sound.gameObject.AddComponent<AudioSource>();
		// PlaySource1Clip picks by index: 0 is the finish clip and 1 the fail clip.
		sound.source1Clips = new AudioClip[] { new AudioClip { name = "finish" }, new AudioClip { name = "fail" } };
		sound.source3Clips = new AudioClip[] { new AudioClip { name = "character" } };

		GameEffectsControler effects = new GameObject("GameEffects").AddComponent<GameEffectsControler>();
		effects.particleSystems = new GameObject[] { new GameObject("FinishParticles") };
		effects.EndParticleEffects = new GameObject[] { new GameObject("EndEffect1"), new GameObject("EndEffect2"), new GameObject("EndEffect3") };

		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.prefailPg = Page("PreFailPage");
		game.FailObj = Page("FailPage");
		game.levelFailRef = Page("LevelFail").AddComponent<Levelfail>();
		game.lvlCompleteScriptRef = new GameObject("LevelComplete").AddComponent<LevelComplte_BikeMaster>();
		game.lvlCompleteScriptRef.objs = new GameObject[] { Page("LevelCompletePage") };
		game.summaryTxts = new Text[3];
		for (int i = 0; i < 3; i++)
			game.summaryTxts[i] = new GameObject("SummaryText" + i).AddComponent<Text>();
		game.ContimueTime_img = new GameObject("ContinueTimer").AddComponent<Image>();

		GameObject finish = new GameObject("FinishLine");
		finish.transform.position = new Vector3(240, 6, 0);
		finish.AddComponent<LevelFinishTrigger>();
		new GameObject("BikeCollisionBody").AddComponent<Collider2D>();
		return game;
	}

	public static void Main()
	{
		GameController game = BuildLevelScene();
		LevelSelection_BikeMaster.SelectedLevel = 1;
		// With the default frame time of 0.02 s this is 50 frames, and the first of them runs
		// every Start.
		Application.RunFrames(1f);
		GameObject.Find("FinishLine").SendMessage("OnTriggerEnter2D", GameObject.Find("BikeCollisionBody").GetComponent<Collider2D>());
		// Another 100 frames, so Invokes and coroutines due within two seconds of the finish get
		// to run.
		Application.RunFrames(2f);

		foreach (Text summary in game.summaryTxts)
			Console.WriteLine(summary.text);
		foreach (string page in new string[] { "LevelCompletePage", "PreFailPage", "FailPage" })
			Console.WriteLine(page + (GameObject.Find(page) ? " shows" : " is hidden"));
	}
}
