using UnityEngine;

/// <summary>
/// Loads a level by name.
/// </summary>
public class loading : MonoBehaviour
{
	public static void LoadTheLevel(string levelName)
	{
		Debug.Log("loading " + levelName);
		Application.LoadLevel(levelName);
	}
}
