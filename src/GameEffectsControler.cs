using UnityEngine;

/// <summary>
/// Holds the effect prefabs that GameController spawns around the finish.
/// </summary>
public class GameEffectsControler : MonoBehaviour
{
	public static GameEffectsControler instance;
	public GameObject[] particleSystems;
	public GameObject[] EndParticleEffects;

	void Awake()
	{
		instance = this;
	}
}
