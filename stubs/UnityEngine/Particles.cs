// Stand-in of the Unity engine for running the game's scripts on plain .NET: ParticleSystem with its play state and the
// particles it holds (nothing is emitted or simulated).
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Color32 color { get; set; }
		}

		Particle[] particles = new Particle[0];
		bool playing;

		public bool playOnAwake { get; set; } = true;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
		}

		public int GetParticles(Particle[] particles)
		{
			int count = Math.Min(particles.Length, this.particles.Length);
			Array.Copy(this.particles, particles, count);
			return count;
		}

		public void SetParticles(Particle[] particles, int size)
		{
			this.particles = new Particle[size];
			Array.Copy(particles, this.particles, size);
		}

		internal override void EngineEnabled()
		{
			if (playOnAwake)
			{
				Play();
			}
		}

		internal override void EngineDisabled()
		{
			Stop();
		}
	}
}
