using UnityEngine;

/// <summary>
/// World selection page; selectedWorld is 1 until another world is picked.
/// </summary>
public class SelectWorld_BM : MonoBehaviour
{
	public static int selectedWorld = 1;
	public GameObject[] objs;

	public void Open()
	{
		foreach (GameObject obj in objs)
			obj.SetActive(true);
	}
}
