// Plain stand-in for Unity's audio module (AudioSource, AudioClip), so the game's scripts build and run on .NET.
// No sound is made: a played clip counts as playing for its length, or until stopped when it loops.
namespace UnityEngine
{
	public enum AudioRolloffMode { Linear = 1 }

	public class AudioClip : Object
	{
		// Clips here are blank placeholders, so they last no time at all.
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		bool paused;
		float endTime;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public float spread { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }

		public bool isPlaying { get { return playing && !paused && (loop || Time.time < endTime); } }

		public void Play()
		{
			if (clip == null)
				return;
			playing = true;
			paused = false;
			endTime = Time.time + clip.length;
		}

		// A one-shot does not change the source's own clip or state.
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		public void Stop()
		{
			playing = false;
			paused = false;
		}

		public void Pause() { paused = playing; }
		public void UnPause() { paused = false; }
	}
}
