// Stand-in for PlayerPrefsX, outside code that no registry serves: int arrays kept in PlayerPrefs
// as one comma-separated string.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key)) {
			int[] values = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++)
				values[i] = defaultValue;
			return values;
		}
		string saved = PlayerPrefs.GetString(key);
		return saved == "" ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
	}
}
