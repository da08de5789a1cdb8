/*
 * Applies the results of rewarded videos and in-app purchases. The static instance set in Awake
 * lets other code reach it. The video callback branches on AdManager.instance.VideoRewardType:
 * coin rewards go through AddCoins, which shows a popup and credits StoreManager. A Resume reward
 * reloads the current scene, while an unrewarded Resume calls MakeFullFail. The purchase callback
 * matches the product ID by index against InAppController.instance.NonConsumableProducts and
 * unlocks bikes, levels or a preference flag.
 */
using UnityEngine;

public class CallbacksController : MonoBehaviour {
	public static CallbacksController instance;

	//======Video Rewards
	void Awake()
	{
		// When several of these components exist, the one whose Awake ran last becomes the
		// instance.
		instance = this;
	}

	public void VideoRewardCallback(bool isRewarded)
	{
		if (isRewarded) 
		{
			switch (AdManager.instance.VideoRewardType) 
			{
			case AdManager.RewardType.Coins:
				Debug.Log ("------ Give coins as reward");
				AddCoins (AdManager.instance.VideoRewardCoins, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.Coins);
				break;

			case AdManager.RewardType.DoubleCoins:
				Debug.Log ("----- Give Double coins as reward");
				break;

			case AdManager.RewardType.Resume:
				Debug.Log ("----- Resume Game play");
				Application.LoadLevel (Application.loadedLevel);
				break;
			}
		}
		// This switch runs whether or not the video was rewarded, so a rewarded Resume passes
		// through both switches. Only the unrewarded case reaches MakeFullFail.
		switch (AdManager.instance.VideoRewardType) 
		{
			case AdManager.RewardType.Resume:
			Debug.Log ("----- Resume Game play");
			if(!isRewarded)
			{
				GameController.Instance.MakeFullFail();
			}
			break;
		}
	}

	//======Iaps
	public void InAppCallBacks(string productID)
	{
		// Any purchase callback sets this flag, even when the ID matches none of the branches
		// below.
		PlayerPrefs.SetString ("NoAds","true");
		Debug.Log ("Purchasd="+productID);
		
		// The ordinal comparison is case-sensitive, so an ID differing only in case matches no
		// branch.
		if (string.Equals(productID, InAppController.instance.NonConsumableProducts [0], System.StringComparison.Ordinal))
		{
			Debug.Log("Purchase Success product ID="+productID);
			//just removes ads
		}
		
		//All Bikes 
		else if (string.Equals(productID, InAppController.instance.NonConsumableProducts [1], System.StringComparison.Ordinal))
		{
			UpgradePage_BikeMaster.instance.UnlockBikes ();
		}
		//all levels
		else if (string.Equals(productID, InAppController.instance.NonConsumableProducts [2], System.StringComparison.Ordinal))
		{
			// When no level selection screen exists, both worlds' unlock counts are written
			// directly as 15.
			if(LevelSelection_BikeMaster.mee!=null)
			{
				LevelSelection_BikeMaster.mee.unlockalllevels ();
			}
			else
			{
				PlayerPrefManager.setIntVal( PlayerPrefManager.levels_Wa_Unlocked,15);
				PlayerPrefManager.setIntVal( PlayerPrefManager.levels_Wb_Unlocked,15);
			}
		}
		//all bikes and all levels
		else if (string.Equals(productID, InAppController.instance.NonConsumableProducts [3], System.StringComparison.Ordinal))
		{
			if(LevelSelection_BikeMaster.mee!=null)
			{
				LevelSelection_BikeMaster.mee.unlockalllevels ();
			}
			else
			{
				PlayerPrefManager.setIntVal( PlayerPrefManager.levels_Wa_Unlocked,15);
				PlayerPrefManager.setIntVal( PlayerPrefManager.levels_Wb_Unlocked,15);
			}

			UpgradePage_BikeMaster.instance.UnlockBikes ();
		}
		//full game
		else if (string.Equals(productID, InAppController.instance.NonConsumableProducts [5], System.StringComparison.Ordinal))
		{
			PlayerPrefs.SetString("ALLBIKESDONE","true");     
		}

		else if (string.Equals(productID, InAppController.instance.NonConsumableProducts [6], System.StringComparison.Ordinal))
		{
			if(LevelSelection_BikeMaster.mee!=null)
			{
				LevelSelection_BikeMaster.mee.unlockalllevels ();
			}
			else
			{
				PlayerPrefManager.setIntVal( PlayerPrefManager.levels_Wa_Unlocked,15);
				PlayerPrefManager.setIntVal( PlayerPrefManager.levels_Wb_Unlocked,15);
			}
		}
	}

	//===============Coins Rewards
	public void AddCoins(int coins,AdManager.RewardDescType rewardDescType=AdManager.RewardDescType.WatchVideo,AdManager.RewardType rewardType=AdManager.RewardType.Coins)
	{
		// With WatchVideoAgain or None, the popup is skipped but the coins are still credited
		// below.
		if (rewardType != AdManager.RewardType.WatchVideoAgain && rewardType != AdManager.RewardType.None) {
			CoinsAddedPopUp.instance.Open (coins, rewardDescType);
		}
		StoreManager.AddCoins (coins, true);
	}

}
