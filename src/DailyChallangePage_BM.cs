using UnityEngine;

/// <summary>
/// Daily challenge page; isDailyChalLevelPlaying is set while a daily challenge level is played.
/// </summary>
public class DailyChallangePage_BM : MonoBehaviour
{
	public static bool isDailyChalLevelPlaying = false;
}
