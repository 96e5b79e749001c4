/*
 * Animates the Alpha of a ParticleAlpha component on one or more transforms, easing it from its
 * value at creation to a target. Each frame it advances a clamped clock and writes start plus the
 * eased offset to every live component. It stops once the clock reaches the duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleAlphaTween : TweenObject
{
    /// <summary>
    /// Index-aligned lists: transforms without a ParticleAlpha are logged and skipped, so these
    /// lists match each other but not transforms.
    /// </summary>
    List<ParticleAlpha> particleAlphas;
    List<float> particleStartAlphas;
    List<float> particleAlphasPreviosTween;

    private float endAlpha;

    public ParticleAlphaTween(Transform transform, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transform, 0, duration, ease, callback)
    {
        this.endAlpha = endAlpha;
        // init must run first because Tween reads the lists it builds.
        init();
		Play();
    }

    public ParticleAlphaTween(List<Transform> transforms, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transforms, 0, duration, ease, callback)
    {
        this.endAlpha = endAlpha;
        init();
		Play();
    }

    public float Alpha
    {
        get { return endAlpha; }
    }

    protected override void init()
    {
        particleAlphas = new List<ParticleAlpha>();
        particleStartAlphas = new List<float>();
        particleAlphasPreviosTween = new List<float>();

        ParticleAlpha StartParticleAlpha = null;

        for (int i = 0; i < transforms.Count; i++)
        {
            StartParticleAlpha = transforms[i].GetComponent<ParticleAlpha>();
            if (StartParticleAlpha != null)
            {
                particleAlphas.Add(StartParticleAlpha);
                particleStartAlphas.Add(StartParticleAlpha.Alpha);
                particleAlphasPreviosTween.Add(0);
                StartParticleAlpha = null;
            }
            else
            {
                DebugController.Instance.LogError("ParticleAlphaTween Can't animate alpha of object name = " + transforms[i].name);
            }
        }
    }
    
    protected override IEnumerator Tween()
    {
        while (state != TweenObjectState.Stopped)
        {
            if (state != TweenObjectState.Paused)
            {
                // Clamping makes CurTime equal Duration exactly on the last step, which the
                // equality check below relies on.
                CurTime = (CurTime + DravonexTime.DeltaTime) < Duration ? (CurTime + DravonexTime.DeltaTime) : Duration;
                float currentTween = 0f;

                for (int i = 0; i < particleAlphas.Count; i++)
                {
                    if (particleAlphas[i] != null)
                    {
                        // Set every frame, so the component stays active for the whole tween.
                        particleAlphas[i].IsActive = true;
                        currentTween = Ease(CurTime, 0, endAlpha - particleStartAlphas[i], Duration);
                        // Written as an absolute value, overwriting changes made elsewhere. For
                        // example, with start 1, end 0 and a linear ease, half the duration gives
                        // an offset of -0.5 and an Alpha of 0.5.
                        particleAlphas[i].Alpha = particleStartAlphas[i] + currentTween;
                        particleAlphasPreviosTween[i] = currentTween;
                    }
                }

                if (CurTime == Duration) Stop();
            }

            yield return null;
        }
    }
}
