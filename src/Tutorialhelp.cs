using UnityEngine;

/// <summary>
/// Editor help steps; while HelpMode is on, Nexthelp shows step Helpcount.
/// </summary>
public class Tutorialhelp : MonoBehaviour
{
	public static Tutorialhelp Obj;
	public static bool HelpMode = false;
	public static int Helpcount = 0;
	public GameObject[] helps;

	void Awake()
	{
		Obj = this;
	}

	public void Nexthelp()
	{
		Debug.Log("help step " + Helpcount);
		for (int i = 0; i < helps.Length; i++)
			helps[i].SetActive(i == Helpcount);
	}
}
