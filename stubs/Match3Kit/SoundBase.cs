// Stands in for the match-3 kit's SoundBase behind Juicy Splash (the kit's code is not in src/):
// the singleton that plays the kit's sound effects through the AudioSource on its object.
using UnityEngine;

public class SoundBase : MonoBehaviour
{
	public static SoundBase Instance;

	public AudioClip click;

	void Awake()
	{
		Instance = this;
	}

	public void PlaySound(AudioClip clip)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
