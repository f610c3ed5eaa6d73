// Stand-in for Unity 4's audio (UnityEngine): nothing is heard and playback does not advance by
// itself; time and timeSamples are plain values that the host moves.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public int samples;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool playOnAwake;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		public int timeSamples;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		// Counts as playing from the call.
		public void PlayScheduled(double time)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioSettings
	{
		public static double dspTime
		{
			get { return Time.time; }
		}
	}
}
