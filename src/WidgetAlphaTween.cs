/*
 * Moves the alpha of each UIWidget found on the given transforms toward endAlpha, starting play
 * from its constructors. init records each widget's start alpha in parallel lists. On each
 * unpaused frame, Tween advances CurTime, eases the total drop from start to end alpha, and
 * applies only the change since the previous frame, clamped to 0..1. It stops once CurTime reaches
 * Duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WidgetAlphaTween : TweenObject
{
    private List<UIWidget> widgets = null;
    private List<float> widgetStartAlphas = null;
    private List<float> widgetsPreviosTween = null;
    private float endAlpha;

    public WidgetAlphaTween(Transform transform, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transform, 0, duration, ease, callback)
    {
        // Set before Play so the first frame already uses the target.
        this.endAlpha = endAlpha;
        init();
        Play();
    }

    public WidgetAlphaTween(List<Transform> transforms, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transforms, 0, duration, ease, callback)
    {
        this.endAlpha = endAlpha;
        init();
        Play();
    }

    /// <summary>
    /// Returns the target alpha, not the widget's current one.
    /// </summary>
    public float Alpha
    {
        get { return endAlpha; }
    }

    protected override void init()
    {
        widgets = new List<UIWidget>();
        widgetStartAlphas = new List<float>();
        widgetsPreviosTween = new List<float>();

        UIWidget widget = null;
        for (int i = 0; i < transforms.Count; i++)
        {
            widget = transforms[i].GetComponent<UIWidget>();
            if (widget != null)
            {
                // The three lists stay index-aligned; transforms without a UIWidget are logged and
                // left out, so indices need not match transforms.
                widgets.Add(widget);
                widgetStartAlphas.Add(widget.alpha);
                widgetsPreviosTween.Add(0);
                widget = null;
            }
            else
            {
                Singleton<DebugController>.Instance.LogError("WidgetAlphaTween Can't animate alpha of object name = " + transforms[i].name);
            }
        }
    }

    protected override IEnumerator Tween()
    {
        // While paused, frames pass without advancing CurTime.
        while (state != TweenObjectState.Stopped)
        {
            if (state == TweenObjectState.Paused)
            {
                yield return null;
                continue;
            }

            // Clamped so the last frame lands exactly on Duration, which the end checks compare
            // against.
            CurTime = (CurTime + DravonexTime.DeltaTime) < Duration ? CurTime + DravonexTime.DeltaTime : Duration;
            float currentTween = 0;

            for (int i = 0; i < widgets.Count; i++)
            {

                // Destroyed widgets compare equal to null in Unity and are skipped.
                if (widgets[i] != null)
                {
                    // currentTween is the total amount taken off the start alpha so far; on the
                    // last frame it is exactly start minus end rather than an eased value.
                    currentTween = CurTime == Duration ? widgetStartAlphas[i] - endAlpha : Ease(CurTime, 0, widgetStartAlphas[i] - endAlpha, Duration);
                    Color color = widgets[i].color;

                    if (Ease == new EaseFunction(TweenPerformer.BackEaseOut))
                    {
                        Singleton<DebugController>.Instance.LogError("(currentTween == " + currentTween);
                        Singleton<DebugController>.Instance.LogError("color.a == " + color.a);
                        Singleton<DebugController>.Instance.LogError("Mathf.Min(Mathf.Max(color.a - (currentTween - this.widgetsPreviosTween[i]), 0.0f), 1.0f) == " + Mathf.Min(Mathf.Max(color.a - (currentTween - widgetsPreviosTween[i]), 0.0f), 1.0f));
                        Singleton<DebugController>.Instance.LogError("this.widgetsPreviosTween[i] = " + (currentTween - (color.a - widgetStartAlphas[i] + currentTween)));
                    }


                    // Applying the step to the widget's present alpha keeps changes made elsewhere
                    // during the tween.
                    float alpha = color.a - (currentTween - widgetsPreviosTween[i]);
                    widgets[i].color = new Color(color.r, color.g, color.b, Mathf.Min(Mathf.Max(alpha, 0.0f), 1.0f));
                    // Records only the drop actually applied. With start 1 and end 0, an eased 1.2
                    // gives alpha -0.2, clamped to 0, so 1.0 is stored, and a final 1.0 then
                    // changes nothing.
                    widgetsPreviosTween[i] = currentTween + (alpha - widgets[i].color.a);
                }
            }

            if (CurTime == Duration)
            {
                Stop();
            }

            yield return null;
        }
    }
}
