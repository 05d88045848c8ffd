// Stand-in for the Unity engine's audio: nothing is heard, but what a source plays, and for how
// long, is kept; AudioListener holds the global volume and pause.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// A blank clip lasts a second; a scene may set the length of the clips it wires.
		public float length = 1;
		public int samples, channels = 1, frequency = 44100;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
		internal static void Reset() { volume = 1; pause = false; }
	}

	public class AudioListenerComponent : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause, ignoreListenerVolume;
		public float volume = 1, pitch = 1, time, minDistance = 1, maxDistance = 500, spatialBlend, panStereo;
		public int priority = 128;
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
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { startedAt = -1; pausedAt = -1; }
		public void Pause() { if (isPlaying) pausedAt = Now; }
		public void UnPause() { if (pausedAt >= 0) { startedAt += Now - pausedAt; pausedAt = -1; } }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
}
