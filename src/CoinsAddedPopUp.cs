using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that tells how many coins were added.
/// </summary>
public class CoinsAddedPopUp : MonoBehaviour
{
	public static CoinsAddedPopUp instance;
	public GameObject[] objs;
	public Text coinsTxt;

	void Awake()
	{
		instance = this;
	}

	public void Open(int coins, AdManager.RewardDescType rewardDescType)
	{
		Debug.Log("coins added popup " + coins + " " + rewardDescType);
		coinsTxt.text = "+" + coins;
		foreach (GameObject obj in objs)
			obj.SetActive(true);
	}
}
