using UnityEngine;

/// <summary>
/// The level to load next.
/// </summary>
public class LevelsManager : MonoBehaviour
{
	public static int levelToLoad = 1;
}
