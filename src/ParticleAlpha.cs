/*
 * Fades the live particles of this object's particle system by rescaling their alpha whenever
 * Alpha changes while the component is active and the system is playing.
 */
using UnityEngine;

public class ParticleAlpha : MonoBehaviour
{
    private bool isActive = false;
    private float alpha = 1.0f;
    private float prevAlpha = 1.0f;
    ParticleSystem.Particle[] particles = new ParticleSystem.Particle[500];

    private void LateUpdate()
    {
        if (particleSystem != null && particleSystem.isPlaying && isActive && alpha != prevAlpha)
        {
            int particleCount = particleSystem.GetParticles(particles);
            for (int i = 0; i < particleCount; i++)
            {
                // Scales by the ratio of new to old alpha, so changes stack: going from 1 to 0.5
                // turns a particle alpha of 200 into 100, and going back to 1 restores 200. Only
                // the first 500 particles fit the buffer.
                particles[i].color = new Color32(particles[i].color.r, particles[i].color.g, particles[i].color.b, (byte)(particles[i].color.a * alpha / prevAlpha));
            }
            particleSystem.SetParticles(particles, particleCount);
            prevAlpha = alpha;
        }
    }

    public float Alpha
    {
        get
        {
            return alpha;
        }
        set
        {
            prevAlpha = alpha;
            alpha = value;
        }
    }

    public bool IsActive
    {
        get
        {
            return isActive;
        }
        set
        {
            isActive = value;
            if (!isActive)
            {
                // Turning the component off resets both values without touching the current
                // particles.
                prevAlpha = 1.0f;
                alpha = 1.0f;
            }
        }
    }
}
