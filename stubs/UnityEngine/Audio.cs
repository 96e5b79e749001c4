// Stand-in of the Unity engine for running the game's scripts on plain .NET: audio clips and sources with their play
// state and play position (advanced by the frames; nothing is heard).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		int samples;
		int frequency;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			var clip = new AudioClip { samples = lengthSamples, frequency = frequency };
			clip.name = name;
			return clip;
		}

		public float length
		{
			get { return frequency > 0 ? (float)samples / frequency : 0f; }
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		static readonly List<AudioSource> playing = new List<AudioSource>();
		bool paused;

		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public bool playOnAwake { get; set; } = true;

		public float volume { get; set; } = 1f;

		public float time { get; set; }

		public bool isPlaying
		{
			get { return playing.Contains(this); }
		}

		public void Play()
		{
			if (!paused)
			{
				time = 0f;
			}
			paused = false;
			if (clip != null && !playing.Contains(this))
			{
				playing.Add(this);
			}
		}

		public void Pause()
		{
			if (playing.Remove(this))
			{
				paused = true;
			}
		}

		public void Stop()
		{
			playing.Remove(this);
			paused = false;
			time = 0f;
		}

		internal override void EngineEnabled()
		{
			if (playOnAwake && clip != null)
			{
				Play();
			}
		}

		internal override void EngineDisabled()
		{
			Stop();
		}

		// A clip that is not looped stops at its end, its time left at the clip's length.
		internal static void Advance(float deltaTime)
		{
			foreach (var source in playing.ToArray())
			{
				if (source.destroyed || source.clip == null)
				{
					playing.Remove(source);
					continue;
				}
				source.time += deltaTime;
				float length = source.clip.length;
				if (source.time >= length)
				{
					if (source.loop && length > 0)
					{
						source.time %= length;
					}
					else
					{
						source.time = length;
						playing.Remove(source);
					}
				}
			}
		}

		internal static void Clear()
		{
			playing.Clear();
		}
	}
}
