/*
 * Main menu page: Open logs its argument and activates every object in objs.
 */
using UnityEngine;

/// <summary>
/// Main menu page.
/// </summary>
public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer = false;
	public GameObject[] objs;

	public void Open(int val)
	{
		Debug.Log("menu " + val);
		foreach (GameObject obj in objs)
			obj.SetActive(true);
	}
}
