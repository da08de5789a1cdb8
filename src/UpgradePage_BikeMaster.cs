using UnityEngine;

/// <summary>
/// The garage page: its camera, the bike on show and unlocking every bike.
/// </summary>
public class UpgradePage_BikeMaster : MonoBehaviour
{
	public static UpgradePage_BikeMaster instance;
	public GameObject[] objs;
	public Transform garageCam;
	public Vector3[] camPositions;
	public GameObject bikeObject;
	int MaxBikes = 15;

	void Awake()
	{
		instance = this;
	}

	public void Open()
	{
		foreach (GameObject obj in objs)
			obj.SetActive(true);
	}

	/// <summary>
	/// Moves the garage camera to the place of category index.
	/// </summary>
	public void moveCamTo(int index)
	{
		garageCam.position = camPositions[index];
	}

	public void SetBikesRotation()
	{
		bikeObject.transform.eulerAngles = Vector3.zero;
	}

	public void AnimateBikeObject()
	{
		iTween.MoveFrom(bikeObject, iTween.Hash("y", bikeObject.transform.position.y + 2, "time", 0.25f));
	}

	/// <summary>
	/// Saves every bike and pack as unlocked, and has a live garage controller unlock its items.
	/// </summary>
	public void UnlockBikes()
	{
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, new int[MaxBikes]);
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.totalPacksUnlocked, new int[MaxBikes]);
		if (UpgradeController_BM.mee)
		{
			UpgradeController_BM.mee.unlockAll_bikeyes();
		}
	}
}
