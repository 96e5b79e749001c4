/*
 * Grows or shrinks each listed transform's local scale from its value at construction to the
 * matching entry of endScales over Duration, and starts at once. The constructor stores the
 * targets, init records the start scales, and Play starts Tween. On each unpaused frame Tween
 * advances CurTime, adds the eased change to each scale and calls Stop when Duration is reached.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;


/// <summary>
/// 対象gameobject scale値を時間をかけてend値に遷移させる
/// </summary>
public class ScaleTween : TweenObject
{
    List<Vector3> startScale;
    /// <summary>
    /// Eased offset already applied to each transform. Only the difference from it is added each
    /// frame, so scale changes made elsewhere in the meantime are kept.
    /// </summary>
    List<Vector3> previosTween;
    List<Vector3> endScales;

    public ScaleTween(List<Transform> transforms, List<Vector3> endScales, float duration,
                       EaseFunction ease, Callback callback)
        : base(transforms, 0f, duration, ease, callback)
    {
        this.endScales = endScales;
        init();
        this.Play();
    }

    protected override void init()
    {
        startScale = new List<Vector3>();
        previosTween = new List<Vector3>();

        for (int i = 0; i < this.transforms.Count; i++)
        {
            startScale.Add(this.transforms[i].localScale);
            previosTween.Add(new Vector3(0, 0, 0));
        }
    }

    protected override IEnumerator Tween()
    {
        while (this.state != TweenObjectState.Stopped)
        {
            if (this.state != TweenObjectState.Paused)
            {
                // Clamped to Duration so the equality check below fires: Duration 1, CurTime 0.98
                // and a frame of 0.05 give exactly 1.
                this.CurTime = this.CurTime + DravonexTime.DeltaTime < this.Duration ? this.CurTime + DravonexTime.DeltaTime : this.Duration;

                for (int i = 0; i < Transforms.Count; i++)
                {
                    if (Transforms[i] == null) continue;
                    Vector3 currentTween = new Vector3( 
                        Ease(CurTime, 0, endScales[i].x - startScale[i].x, Duration),
                        Ease(CurTime, 0, endScales[i].y - startScale[i].y, Duration),
                        Ease(CurTime, 0, endScales[i].z - startScale[i].z, Duration));


                    // With a linear ease, start 1 and end 3, the offset at half time is 1 and the
                    // previous offset is 0, so the scale becomes 2; the rest is added by the end.
                    Transforms[i].localScale = new Vector3(Transforms[i].localScale.x + (currentTween.x - previosTween[i].x),
                                                      Transforms[i].localScale.y + (currentTween.y - previosTween[i].y),
                                                      Transforms[i].localScale.z + (currentTween.z - previosTween[i].z));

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
