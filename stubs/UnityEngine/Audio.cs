// Stand-in for the Unity engine's audio: nothing is heard, but what a source plays, and for how
// long, is kept; AudioListener holds the global volume and pause.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// A blank clip lasts a second; a scene may set the length of the clips it wires.
		public float length = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
		internal static void Reset() { volume = 1; pause = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, ignoreListenerPause, ignoreListenerVolume;
		public float volume = 1;
		float startedAt = -1, pausedAt = -1;
		/// <summary>The clip last started with PlayOneShot, for the start's and tests' reading.</summary>
		public AudioClip lastOneShot;

		float Now { get { return Time.realtimeSinceStartup; } }
		public bool isPlaying
		{
			get
			{
				if (startedAt < 0 || pausedAt >= 0 || clip == null) return false;
				return loop || Now - startedAt < clip.length;
			}
		}
		public void Play() { startedAt = Now; pausedAt = -1; }
		public void Stop() { startedAt = -1; pausedAt = -1; }
		public void Pause() { if (isPlaying) pausedAt = Now; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}
}
