/*
 * Fades the alpha of the first material's _TintColor on one or more renderers toward a target by
 * easing. Each frame it subtracts the change in the eased offset since the last frame instead of
 * writing an absolute value, so alpha changes made by other code in between are kept. The clock is
 * clamped to the duration, and the tween stops when it reaches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RendererAlphaTween : TweenObject
{
    List<Renderer> renderers;
    List<float> rendererStartAlphas;
    /// <summary>
    /// Per renderer, the eased offset already applied, so each frame applies only the difference.
    /// </summary>
    List<float> renderersPreviosTween;

    private float endAlpha;

    public RendererAlphaTween(Transform transform, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transform, 0, duration, ease, callback)
    {
        this.endAlpha = endAlpha;
        init();
        Play();
    }

    public RendererAlphaTween(List<Transform> transforms, float endAlpha, float duration, EaseFunction ease, Callback callback)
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
        renderers = new List<Renderer>();
        rendererStartAlphas = new List<float>();
        renderersPreviosTween = new List<float>();

        Renderer StartRenderer = null;

        for (int i = 0; i < transforms.Count; i++)
        {
            StartRenderer = transforms[i].GetComponent<Renderer>();
            if (StartRenderer != null)
            {
                renderers.Add(StartRenderer);
                // Only materials[0] is read and later written; its red, green and blue stay as
                // they are.
                rendererStartAlphas.Add(StartRenderer.materials[0].GetColor("_TintColor").a);
                renderersPreviosTween.Add(0);
                StartRenderer = null;
            }
            else
            {
                DebugController.Instance.LogError("RendererAlphaTween Can't animate alpha of object name = " + transforms[i].name);
            }
        }
    }
    
    protected override IEnumerator Tween()
    {
        while (state != TweenObjectState.Stopped)
        {
            if (state != TweenObjectState.Paused)
            {
                CurTime = (CurTime + DravonexTime.DeltaTime) < Duration ? (CurTime + DravonexTime.DeltaTime) : Duration;
                float currentTween = 0f;

                for (int i = 0; i < renderers.Count; i++)
                {
                    if (renderers[i] != null)
                    {
                        // The offset runs from 0 to start minus end. For example, with start 1,
                        // end 0.2 and a linear ease, half the duration gives an offset of 0.4 and
                        // alpha drops by 0.4. By the end it drops a further 0.4, reaching 0.2.
                        currentTween = Ease(CurTime, 0, rendererStartAlphas[i] - endAlpha, Duration);
                        Color col = renderers[i].materials[0].GetColor("_TintColor");
                        renderers[i].materials[0].SetColor("_TintColor", new Color(col.r, col.g, col.b, (col.a - (currentTween - renderersPreviosTween[i]))));
                        renderersPreviosTween[i] = currentTween;
                    }
                }
                                    
                if (CurTime == Duration) Stop();
            }

            yield return null;
        }
    }
}
