// Stand-in for the ad, social and billing layer, which is not rebuilt here: each call logs what it
// was asked. No video plays, so a video callback gets false unless a test sets videoWatched; a
// purchase is never paid and delivers nothing.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum RewardType { Coins, DoubleCoins, Resume, WatchVideoAgain, None }
	public enum RewardDescType { WatchVideo }
	public enum PageType { InGame, LC, LvlSelection }

	public static AdManager instance;
	public RewardType VideoRewardType = RewardType.None;
	public int VideoRewardCoins = 500;
	public bool videoWatched = false;

	void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int score)
	{
		Debug.Log("AdManager: RunActions " + page + " " + level + " " + score);
	}

	public void FBLike(int rewardCoins)
	{
		Debug.Log("AdManager: FBLike " + rewardCoins);
	}

	public void FacebookShare(int rewardCoins)
	{
		Debug.Log("AdManager: FacebookShare " + rewardCoins);
	}

	public void ShowMoreGames()
	{
		Debug.Log("AdManager: ShowMoreGames");
	}

	public void BuyItem(int item, bool show, GameObject caller)
	{
		Debug.Log("AdManager: BuyItem " + item + " unpaid");
	}

	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		Debug.Log("AdManager: ShowRewardVideoWithCallback " + videoWatched);
		callback(videoWatched);
	}
}
