using UnityEngine;

/// <summary>
/// Keeps this GameObject alive across scene loads, including the reload on resume.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
