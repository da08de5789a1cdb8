using UnityEngine;

/// <summary>
/// Level complete page; GameController opens it after a finish.
/// </summary>
public class LevelComplte_BikeMaster : MonoBehaviour
{
	public GameObject[] objs;

	public void Open()
	{
		Debug.Log("level complete page");
		foreach (GameObject obj in objs)
			obj.SetActive(true);
	}
}
