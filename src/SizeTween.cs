/*
 * Resizes the UIWidget on each listed transform from its width and height at construction to the
 * matching entry of endSize over Duration, and starts at once. init looks up each widget and
 * records the start sizes, keeping one slot per transform even when no widget is found. Each frame
 * Tween adds the change in the eased offset to a float size, then writes that size to the widget
 * as whole numbers.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;


/// <summary>
/// 対象widget size値を時間をかけてend値に遷移させる
/// </summary>
public class SizeTween : TweenObject
{
    List<Vector2> startSize;
    List<Vector2> endSize;
    /// <summary>
    /// Float size kept apart from the widget's integer width and height, so fractional steps add up
    /// instead of being cut off each frame: 100.4 and then 100.8 both write 100, and 101.2 then
    /// writes 101.
    /// </summary>
    List<Vector2> widgetSize;
    List<Vector2> previosTween;

    List<UIWidget> widgets = new List<UIWidget>();

    public SizeTween(List<Transform> transforms, List<Vector2> endSize, float duration,
                       EaseFunction ease, Callback callback)
        : base(transforms, 0f, duration, ease, callback)
    {
        this.endSize = endSize;
        init();
        this.Play();
    }

    protected override void init()
    {
        startSize = new List<Vector2>();
        widgetSize = new List<Vector2>();
        previosTween = new List<Vector2>();
        UIWidget widget = null;

        for (int i = 0; i < this.transforms.Count; i++)
        {
            widget = this.transforms[i].gameObject.GetComponent<UIWidget>();

            if (widget != null)
            {
                widgets.Add(widget);
                startSize.Add(new Vector2(widgets[i].width, widgets[i].height));
                widgetSize.Add(startSize[i]);
                previosTween.Add(new Vector2(0, 0));
            }
            else
            {
                // Placeholders keep every list indexed like transforms. Tween skips entries whose
                // widget is null, so these zeros are never applied.
                widgets.Add(null);
                startSize.Add(Vector2.zero);
                widgetSize.Add(Vector2.zero);
                previosTween.Add(Vector2.zero);
                DebugController.Instance.LogError("SizeTween Can't animate alpha of object name = " + this.transforms[i].name);
            }
        }
    }

    protected override IEnumerator Tween()
    {
        while (this.state != TweenObjectState.Stopped)
        {
            if (this.state != TweenObjectState.Paused)
            {
                this.CurTime = this.CurTime + DravonexTime.DeltaTime < this.Duration ? this.CurTime + DravonexTime.DeltaTime : this.Duration;

                for (int i = 0; i < Transforms.Count; i++)
                {
                    // Skips entries whose transform was destroyed or had no widget, so their
                    // stored sizes stay unchanged.
                    if (Transforms[i] == null || widgets[i] == null) continue;
                    Vector2 currentTween = new Vector2(
                        Ease(CurTime, 0, endSize[i].x - startSize[i].x, Duration),
                        Ease(CurTime, 0, endSize[i].y - startSize[i].y, Duration));

                    widgetSize[i] = new Vector2(widgetSize[i].x + (currentTween.x - previosTween[i].x),
                                                widgetSize[i].y + (currentTween.y - previosTween[i].y));

                    widgets[i].width = (int)widgetSize[i].x;
                    widgets[i].height = (int)widgetSize[i].y;

                    previosTween[i] = currentTween;
                }

                if (this.CurTime == this.Duration)
                {
                    this.Stop();
                }

            }
            yield return null;
        }
    }
}
