using UnityEngine;

/// <summary>
/// Plays the game's music and clips; reached through the static obj.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource bgmSource;
	public AudioSource source1;
	public AudioSource source3;
	public AudioSource bikeSource;
	public AudioClip[] source1Clips;
	public AudioClip[] source3Clips;

	void Awake()
	{
		obj = this;
	}

	public void StopBgM()
	{
		bgmSource.Stop();
	}

	/// <summary>
	/// Plays clip index on the first source after delay seconds.
	/// </summary>
	public void PlaySource1Clip(int index, float delay)
	{
		source1.clip = source1Clips[index];
		source1.PlayDelayed(delay);
	}

	/// <summary>
	/// Plays clip index on the third source after delay seconds; info names the clip in the log.
	/// </summary>
	public void PlaySource3Clip(int index, int delay, string info)
	{
		Debug.Log("sound3 " + info);
		source3.clip = source3Clips[index];
		source3.PlayDelayed(delay);
	}

	public void stopBikeSound()
	{
		bikeSource.Stop();
	}
}
