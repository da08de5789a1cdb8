using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs under PlayerPrefManager.totalCoinsHave so that every
/// reader sees one count.
/// </summary>
public class StoreManager : MonoBehaviour
{
	public static int totalCoins
	{
		get { return PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave, 0); }
	}

	public static void AddCoins(int coins, bool isReward)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalCoinsHave, totalCoins + coins);
		Debug.Log("coins added " + coins + " reward " + isReward + " total " + totalCoins);
	}

	public static void DeductCoins(int coins)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalCoinsHave, totalCoins - coins);
		Debug.Log("coins deducted " + coins + " total " + totalCoins);
	}
}
