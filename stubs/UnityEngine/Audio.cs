// Stands in for Unity's audio: AudioSource holds and reports what was set (clip, volume, pitch, loop,
// mute, playing); nothing is heard. Play sets isPlaying, Stop and Pause clear it.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip() { }

		public float length { get; internal set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;

		public bool isPlaying { get; private set; }

		/// <summary>Stand-in only: the clip last given to PlayOneShot.</summary>
		public AudioClip standInLastOneShot;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { standInLastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { standInLastOneShot = clip; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
