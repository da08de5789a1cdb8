/*
 * Hooks its Button to request a Facebook like through AdManager, passing the inspector-set
 * RewardCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class FBLikeHandler : MonoBehaviour {

	public int RewardCoins;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (()=>{BuyClicked();});
	}
	
	public void BuyClicked()
	{
		Debug.Log ("--- Show Leaderboards click");
		AdManager.instance.FBLike (RewardCoins);
	}
}
