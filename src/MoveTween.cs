/*
 * Moves transforms in world space from their positions at construction to end positions given per
 * transform, advancing one step per frame in the Tween coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class MoveTween : TweenObject
{
    private List<Vector3> startPositions;
    private List<Vector3> previosTween;
    private List<Vector3> endPositions;

    public MoveTween(List<Transform> transforms, List<Vector3> endPositions, float duration, EaseFunction ease, Callback callback) 
        : base(transforms, 0, duration, ease, callback) 
    {
        // endPositions needs one entry per transform, matched by index.
        this.endPositions = endPositions;

        init();
        Play();
    }

    protected override void init()
    {
        startPositions = new List<Vector3>();
        previosTween = new List<Vector3>();
        for (int i = 0; i < transforms.Count; i++)
        {
            startPositions.Add(transforms[i].position);
            previosTween.Add(new Vector3(0, 0, 0));
        }
    }


    protected override IEnumerator Tween()
    {
        Vector3 currentTween;
        while (state != TweenObjectState.Stopped)
        {
            if (state != TweenObjectState.Paused)
            {
                CurTime = CurTime + DravonexTime.DeltaTime < Duration ? CurTime + DravonexTime.DeltaTime : Duration;
                for (int i = 0; i < Transforms.Count; i++)
                {
                    // Destroyed transforms are skipped, while the others keep animating.
                    if (Transforms[i] == null)
                        continue;
                    currentTween = new Vector3(Ease(CurTime, 0, endPositions[i].x - startPositions[i].x, Duration),
                                                Ease(CurTime, 0, endPositions[i].y - startPositions[i].y, Duration),
                                                Ease(CurTime, 0, endPositions[i].z - startPositions[i].z, Duration));
                    // Only the change in eased offset since the last frame is added, so movement
                    // applied by other code in the meantime is kept. With start x 0, end x 10 and
                    // a linear ease, x gains 5 by half time and 5 more by the end; if something
                    // else moved it by 2, it ends at 12.
                    Transforms[i].position = new Vector3(   Transforms[i].position.x + (currentTween.x - previosTween[i].x),
                                                            Transforms[i].position.y + (currentTween.y - previosTween[i].y),
                                                            Transforms[i].position.z + (currentTween.z - previosTween[i].z));
                    previosTween[i] = currentTween;
                }
                if (CurTime == Duration)
                    Stop();
            }
            yield return null;
        }
    }
}
