/*
 * Eases the colour of UIWidget components from their colour at construction to a target colour per
 * transform, one step per frame in the Tween coroutine. init records a start colour and a running
 * colour for each widget. Each frame, Tween adds the eased change to the running colour and writes
 * it to the widget.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class ColorTween : TweenObject
{
    private List<UIWidget> widgets = new List<UIWidget>();
    private List<Color> startColor;
    private List<Color> endColor;
    private List<Color> widgetColor;
    private List<Color> previosTween;

    public ColorTween(List<Transform> transforms, List<Color> endColor, float duration, EaseFunction ease, Callback callback)
        : base(transforms, 0, duration, ease, callback)
    {
        this.endColor = endColor;

        init();
        Play();
    }
    
    protected override void init()
    {
        startColor = new List<Color>();
        widgetColor = new List<Color>();
        previosTween = new List<Color>();
        UIWidget widget = null;
        for (int i = 0; i < transforms.Count; i++)
        {
            // Lists built here are read by transform index in Tween, so a transform without a
            // UIWidget keeps empty entries, and endColor must hold one entry per transform.
            widget = transforms[i].gameObject.GetComponent<UIWidget>();
            if (widget != null)
            {
                widgets.Add(widget);
                startColor.Add(new Color(widgets[i].color.r, widgets[i].color.g, widgets[i].color.b, widgets[i].color.a));
                widgetColor.Add(startColor[i]);
                previosTween.Add(new Color(0, 0, 0, 0));
            }
            else
            {
                widgets.Add(null);
                startColor.Add(new Color(0, 0, 0, 0));
                widgetColor.Add(new Color(0, 0, 0, 0));
                previosTween.Add(new Color(0, 0, 0, 0));
                Singleton<DebugController>.Instance.LogError("ColorTween Can't animate alpha of object name = " + transforms[i].name);
            }
        }
    }

    protected override IEnumerator Tween()
    {
        Color currentTween;
        while (state != TweenObjectState.Stopped)
        {
            if (state != TweenObjectState.Paused)
            {
                // Clamped so the final step equals Duration exactly, and the equality check below
                // then stops the tween.
                CurTime = CurTime + DravonexTime.DeltaTime < Duration ? CurTime + DravonexTime.DeltaTime : Duration;
                for (int i = 0; i < Transforms.Count; i++)
                {
                    if (Transforms[i] == null || widgets[i] == null)
                        continue;
                    // For each channel the ease goes from 0 to end minus start; for example, red
                    // going from 0.2 to 1.0 with a linear ease gives 0.4 at half time.
                    currentTween = new Color(Ease(CurTime, 0, endColor[i].r - startColor[i].r, Duration),
                                        Ease(CurTime, 0, endColor[i].g - startColor[i].g, Duration),
                                        Ease(CurTime, 0, endColor[i].b - startColor[i].b, Duration),
                                        Ease(CurTime, 0, endColor[i].a - startColor[i].a, Duration));
                    // The delta is added to the running colour rather than to the widget's own
                    // colour. Colour set on the widget by other code is therefore overwritten each
                    // frame, and the widget ends on start plus the full change.
                    widgetColor[i] = new Color(   widgetColor[i].r + (currentTween.r - previosTween[i].r), 
                                                widgetColor[i].g + (currentTween.g - previosTween[i].g), 
                                                widgetColor[i].b + (currentTween.b - previosTween[i].b), 
                                                widgetColor[i].a + (currentTween.a - previosTween[i].a));
                    widgets[i].color = widgetColor[i];
                    previosTween[i] = currentTween;
                }
                if (CurTime == Duration)
                    Stop();
            }
            yield return null;
        }
    }
}
