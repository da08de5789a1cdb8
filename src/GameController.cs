/*
 * Runs the end of a level. Static NotifyLevelFail and NotifyLevelComplete raise static events,
 * which the active instance handles after subscribing in OnEnable. A fail first shows a
 * five-second continue countdown; after it, MakeFullFail lowers that level's score and shows the
 * fail screen, unless watchVideoResume takes over. A completion banks the level's current score
 * into the saved total, unlocks the next level with a coin reward, plays effects and fills the
 * summary. isLevelCompleted, set through StopCamera, is shared state that stops a later fail or a
 * second completion from being handled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameController : MonoBehaviour
{
		// ----------------------------- public variables ------------------------
		public static int TotalScore = 0;

		/// <summary>
		/// Base score per level, indexed by level number minus one. levelscores is reset to these
		/// values on completion and never drops below half of them.
		/// </summary>
		public static int[] fixedscores = new int[30]{1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};

		/// <summary>
		/// Score the current level would pay. Each full fail takes 100 off, and a completion banks
		/// it and restores the base value.
		/// </summary>
		public static int[] levelscores = new int[30]{1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};

		public static int starsCollected = 0;
		public static Vector3 savepoint = Vector3.one;

		public static int totalFails = 0;
		public GameObject FailObj;
		public Levelfail levelFailRef;
		public GameObject prefailPg;
		public LevelComplte_BikeMaster lvlCompleteScriptRef;
		public Pause_BikeMaster pauseScriptRef;
		public SkipLevel_BM skipLvlRef;
		public oneTimeShare ShareLevelUnlockRef;

		public GameObject GameOver;

		public Text[] summaryTxts;

		public static bool isLevelFailed = false;

		/// <summary>
		/// Set on the first fail notice so the countdown starts only once; cleared in Start.
		/// </summary>
		public static bool IsFailedNow = false;
		public static bool Watchingvideo = false;
		public static string WonedReward = "0";
		public static bool isLevelCompleted = false;
		private int flips = 0;
		private int LvlScore = 0;
		public static GameController Instance;
		/// <summary>
		/// Point under the finish that the celebration effects are placed around; set by
		/// NotifyLevelComplete.
		/// </summary>
		private static Vector3 lcEffectsPos = Vector3.zero;
		/// <summary>
		/// Leftward x offsets for the effects, in world units.
		/// </summary>
		private float[] effectXOffsets=new float[6]{3,1.5f,0,3,1.5f,0};
		public Image ContimueTime_img;
		public delegate void LevelComplete();
		public static event LevelComplete levelCompleteEvent;

		public delegate void LevelFail();
		public static event LevelFail levelFailEvent;

		void Start()
		{
		WonedReward = "0";
			Instance = this;
			IsFailedNow = false;
			AdManager.instance.RunActions (AdManager.PageType.InGame, 1, 0);
		}

		void OnApplicationPause()
		{
		}

		void OnEnable()
		{
		// The events are static, so the handlers are added here and removed in OnDisable, which
		// keeps a disabled controller from receiving them.
		levelFailEvent += levelFailed;
		levelCompleteEvent += levelCompleted;
		isLevelFailed = false;
		isLevelCompleted = false;
		}
		
		void OnDisable()
		{
		levelFailEvent -= levelFailed;
		levelCompleteEvent -= levelCompleted;
		}
		private void MakeRealfail()
		{
		MakeFullFail();
		}
		public void UpdateText(float Val)
		{
		// The iTween value tween calls this on each update with a value running from 0 to 1, which
		// drives the countdown fill.
		ContimueTime_img.fillAmount=Val;
	}
		private void levelFailed()
		{
		// Fails that arrive while the countdown runs are ignored.
		if(!IsFailedNow){
			IsFailedNow=true;
			prefailPg.SetActive(true);
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "easetype", iTween.EaseType.linear, 
				"time",5, "onupdate", "UpdateText"));
			// The tween and this delayed call both last five seconds, so the full fail lands as
			// the fill completes.
			Invoke("MakeRealfail",5);
		}			
		}

		public void MakeFullFail()
		{
		Debug.Log("-- level failed " + LevelSelection_BikeMaster.SelectedLevel);

			prefailPg.SetActive(false);
			if(levelFailRef){
			levelFailRef.gameObject.SetActive(true);
			}
			FailObj.SetActive(true);
		//Updating score
			levelscores[LevelSelection_BikeMaster.SelectedLevel-1]-= 100;
			levelscores[LevelSelection_BikeMaster.SelectedLevel-1] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel-1],fixedscores[LevelSelection_BikeMaster.SelectedLevel-1]/2 , fixedscores[LevelSelection_BikeMaster.SelectedLevel-1]);
		isLevelFailed = true;
		totalFails++;
		// The fail counter wraps back to zero when it reaches 15.
		if (totalFails >= 15)
			totalFails = 0;
		// Sounds are stopped five seconds after the fail screen appears.
		Invoke ("StopSounds",5);
		}
		private void StopSounds(){
			if (SoundManager.obj) {
						SoundManager.obj.StopBgM ();
						SoundManager.obj.PlaySource1Clip (1, 0.5f);
				SoundManager.obj.stopBikeSound ();
			
			}

		}

	private void failRunActions()
    {
    }
		public void LevelFailed()
		{
		savepoint = Vector3.one;
		// StopCamera below sets this flag, so a fail after completion, or a second call, returns
		// here.
		if (isLevelCompleted) {
			return;
		}
		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}
		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0,0 ," no char sound");
		}
		StopCamera ();
		MultiPlayerFinish (false);
		}
		public void levelCompleted()
		{
		savepoint = Vector3.one;
		if (isLevelCompleted) {
			return;
		}
		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}
		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0,0 ," no char sound");
		}
		StopCamera ();
		// Multiplayer ends here, before any score, unlock or summary.
		if (Menu_BikeMaster.IsMultiPlayer) {
			MultiPlayerFinish (true);
			return;
	}
		Debug.Log ("lvcompleted......");
		//Updating score
		LvlScore = 	levelscores[LevelSelection_BikeMaster.SelectedLevel-1];
		levelscores[LevelSelection_BikeMaster.SelectedLevel-1] =fixedscores[LevelSelection_BikeMaster.SelectedLevel-1];
		// The saved total defaults to 0 when missing. For example, a saved 12000 plus a level
		// score of 1900 is stored as 13900.
		TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);

		// The completion page opens after a 1.5 second delay.
		lvlCompleteScriptRef.Invoke("Open",1.5f);

		UnlockNextLevel();
		
		StartCoroutine(showLevelCompAnim());

		Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1));
		DisplaySummary ();
	}
		public void UnlockNextLevel(){
		// Unlocked counts default to 1; worlds 1 and 2 read their own key instead of the shared
		// one.
		int unlockKeyLvl = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked);
		if (SelectWorld_BM.selectedWorld == 1) {
			unlockKeyLvl = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked);
		} else if (SelectWorld_BM.selectedWorld == 2) {
			unlockKeyLvl = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked);
		}
		// Only clearing the highest unlocked level advances progress. With 4 unlocked, finishing
		// level 4 stores 5 and adds 2000 coins, while replaying level 2 leaves 4 and the reward
		// unchanged.
		if (unlockKeyLvl == LevelSelection_BikeMaster.SelectedLevel && !DailyChallangePage_BM.isDailyChalLevelPlaying) {
			unlockKeyLvl++;
			WonedReward=2000+"";
			StoreManager.AddCoins (2000 ,false);
		}


		Debug.Log ("lvl unlocked" + unlockKeyLvl);
		// The shared key is always written, plus the world key for worlds 1 and 2.
		PlayerPrefManager.setIntVal (PlayerPrefManager.levelsUnlocked, unlockKeyLvl);
		if (SelectWorld_BM.selectedWorld == 1) {
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, unlockKeyLvl);
		} else if (SelectWorld_BM.selectedWorld == 2) {
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wb_Unlocked, unlockKeyLvl);
		}
		// In a daily challenge the reward text shows 1000 instead.
		if (DailyChallangePage_BM.isDailyChalLevelPlaying) {
			WonedReward=1000+"";
		}
	}
		private void RunActionsLC()
		{
		}

		private void DisplaySummary()
		{
		summaryTxts [0].text = "Level Score :   " + LvlScore;
		summaryTxts [1].text = "Cash Reward :   " + WonedReward;
		summaryTxts [2].text = "Total Score :   " + PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);

		// The clamp affects only this field and the value passed to the ad manager; the saved
		// total was written earlier.
		TotalScore=Mathf.Clamp (TotalScore, 0, 100090);
		AdManager.instance.RunActions (AdManager.PageType.LC, LevelSelection_BikeMaster.SelectedLevel,TotalScore);
		}

		private void StopCamera()
		{
		// This only marks the level as finished, which blocks later fail and completion handling.
		isLevelCompleted = true;
		}

		public static void NotifyLevelFail()
		{
		Debug.Log ("Notifying level fail..");
		// A fail is not raised once the level counts as completed.
		if (!isLevelCompleted) {
			levelFailEvent ();
		}
		}
		
		public static void NotifyLevelComplete(Vector3 position)
		{
		// Effects are centred 6 units below the position given.
		lcEffectsPos = position + new Vector3 (0, -6, 0);
		Debug.Log ("pos to celebrate");
		levelCompleteEvent();
		}
		
		
	IEnumerator showLevelCompAnim(){
		GameObject eff= Instantiate(GameEffectsControler.instance.particleSystems [0]);
		// Because lcEffectsPos is already 6 below, this first effect ends up 3 units left of and 3
		// units below the given position.
		eff.transform.position =lcEffectsPos - (new Vector3(effectXOffsets[0],-3,0));

		// Three end effects follow at half-second gaps, shifted 3, 1.5 and 0 units left.
		for (int i = 0; i < 3; i++) {
			eff = Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
			eff.transform.position =lcEffectsPos - (new Vector3(effectXOffsets[i],0,0));
			yield return new WaitForSeconds (0.5f);
		}

		
	}
	public void moreGames(){
		AdManager.instance.ShowMoreGames ();
	}
	public void GoHome()
	{
		loading.LoadTheLevel("2StuntmasterMenu");
		// The fail counter restarts when leaving for the menu.
		totalFails = 0;
	}
	public void MultiPlayerFinish(bool isWin)
	{
	}	
	
	public void watchVideoResume()
	{
		// The video replaces the continue countdown, so its timed fail is dropped.
		CancelInvoke("MakeRealfail");
		Watchingvideo = true;
		prefailPg.SetActive (false);
		Debug.Log("<------Ad-----> ");
		bool Isadloaded = false;	
		// A true result reloads the current scene to replay the level; a false result falls
		// through to the full fail.
		AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result) {
			Debug.Log ("Ad-----> "+result);
			
			if (result) {
				Isadloaded=true;
				Application.LoadLevel(Application.loadedLevel);
				
			}
			else{
				Isadloaded=true;
				MakeFullFail();
			}
			
		});	
		
		Debug.Log ("<------Ad-----> " + Isadloaded);
	}
		
		
	}
