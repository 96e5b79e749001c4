/*
 * Moves each listed transform's world position by the matching entry of Shifts over Duration, and
 * starts as soon as it is built. Each frame Tween adds only the change in the eased offset since
 * the last frame. The transform ends shifted by the full amount, and movement applied elsewhere is
 * kept. CopyFor reuses the same settings for other transforms.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;


/// <summary>
/// 対象gameobject position値を時間をかけてshift分移動させる
/// </summary>
public class ShiftTween : TweenObject
{
    /// <summary>
    /// One entry per transform, set to zero by init, holding the eased offset already added to the
    /// position.
    /// </summary>
    readonly List<Vector3> previosTween;

    public readonly List<Vector3> Shifts;

    public ShiftTween (List<Transform> transforms, List<Vector3> shifts, float duration, EaseFunction ease, Callback callback)
        : base (transforms, 0f, duration, ease, callback)
    {
            Shifts = shifts;
            // Created here because the field is readonly; init only appends to it.
            previosTween = new List<Vector3>();
            init ();
            this.Play ();
    }

    public TweenObject CopyFor(List<Transform> transforms)
    {
        // The copy starts playing in its own constructor, and the initializer then raises its
        // CurTime to this tween's elapsed time so later frames ease from there. Shifts is passed
        // as the same list object, not a copy.
        return new ShiftTween(transforms, this.Shifts, this.Duration, this.Ease, this.Callback){ CurTime = this.CurTime, };
    }

    protected override void init ()
    {
        for (int i = 0; i < this.transforms.Count; i++)
        {
            previosTween.Add (new Vector3 (0, 0, 0));
        }
    }

    protected override IEnumerator Tween ()
    {
        while (this.state != TweenObjectState.Stopped) {
            if (this.state != TweenObjectState.Paused) {
                this.CurTime = this.CurTime + DravonexTime.DeltaTime < this.Duration ? this.CurTime + DravonexTime.DeltaTime : this.Duration;

                for (int i = 0; i < Transforms.Count; i++)
                {
                    if (Transforms[i] == null) continue;
                    Vector3 currentTween = new Vector3 (
                                    Ease (CurTime, 0, Shifts [i].x, Duration),
                                    Ease (CurTime, 0, Shifts [i].y, Duration),
                                    Ease (CurTime, 0, Shifts [i].z, Duration));
                    if (!float.IsNaN(currentTween.x) || !float.IsNaN(currentTween.y) || !float.IsNaN(currentTween.z))
                    {
                        Transforms[i].position = new Vector3(Transforms[i].position.x + (currentTween.x - previosTween[i].x),
                                                          Transforms[i].position.y + (currentTween.y - previosTween[i].y),
                                                          Transforms[i].position.z + (currentTween.z - previosTween[i].z));
                    }

                    previosTween[i] = currentTween;
                }

                if (this.CurTime == this.Duration) {
                    this.Stop ();
                }

            }
            yield return null;
        }
    }
}
