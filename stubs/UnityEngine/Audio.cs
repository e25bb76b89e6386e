// Stand-in for the Unity engine's audio: AudioSource, AudioClip and AudioListener. There is no sound device: a
// source is playing from Play until Stop or Pause, or until its clip's length has played (when the clip has one).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		// Host: a silent clip of the given length in seconds (0: it never ends by itself).
		public static AudioClip Blank(string name, float length = 0f)
		{
			return new AudioClip { name = name, length = length };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1f, pitch = 1f;
		bool playing, paused;
		float played;

		public bool isPlaying { get { return playing && !paused; } }

		public void Play() { playing = true; paused = false; played = 0f; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }

		internal override void EngineUpdate()
		{
			if (!isPlaying || AudioListener.pause || clip == null || clip.length <= 0f) return;
			played += Time.unscaledDeltaTime * Mathf.Abs(pitch);
			if (played < clip.length) return;
			if (loop) played %= clip.length;
			else playing = false;
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
