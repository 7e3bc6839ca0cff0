// Stand-in for Unity's audio (AudioClip, AudioSource, AudioListener): no sound is made; a source plays
// for its clip's length on the engine's clock, and each sound started or stopped prints its line.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		// A canonical WAV header: the byte rate at 28, the data's size at 40.
		internal static AudioClip FromWav (string file)
		{
			byte[] bytes = File.ReadAllBytes (file);
			return new AudioClip {
				name = Path.GetFileNameWithoutExtension (file),
				length = BitConverter.ToInt32 (bytes, 40) / (float)BitConverter.ToInt32 (bytes, 28)
			};
		}
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		public float volume = 1;
		public float spatialBlend;

		bool muted;
		bool playing;
		float clipEnd;
		float oneShotEnd;

		public bool mute {
			get { return muted; }
			set {
				if (value != muted) {
					Debug.Log (name + (value ? ": muted" : ": unmuted"));
				}
				muted = value;
			}
		}

		public bool isPlaying {
			get { return playing && (loop || Time.realtimeSinceStartup < clipEnd) || Time.realtimeSinceStartup < oneShotEnd; }
		}

		public void Play ()
		{
			playing = true;
			// The end ignores pitch, unlike Unity, where pitch changes how fast the clip plays.
			clipEnd = Time.realtimeSinceStartup + clip.length;
			Debug.Log (name + ": plays " + clip.name + (loop ? " in a loop" : ""));
		}

		public void PlayOneShot (AudioClip clip)
		{
			oneShotEnd = Math.Max (oneShotEnd, Time.realtimeSinceStartup + clip.length);
			Debug.Log (name + ": plays " + clip.name);
		}

		public void Stop ()
		{
			if (isPlaying) {
				Debug.Log (name + ": stops");
			}
			playing = false;
			oneShotEnd = 0;
		}

		void OnDisable ()
		{
			Stop ();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
