/*
 * Keeps the object this script sits on alive across scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
