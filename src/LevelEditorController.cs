using UnityEngine;

/// <summary>
/// Test runs of the level editor; a run is completed once, when the bike reaches the finish.
/// </summary>
public class LevelEditorController : MonoBehaviour
{
	public static bool isLevelCompleted = false;

	public static void NotifyLevelComplete(Vector3 position)
	{
		if (isLevelCompleted)
			return;
		isLevelCompleted = true;
		Debug.Log("editor level completed at " + position);
	}
}
