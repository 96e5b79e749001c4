/*
 * Eases the volume of each DravonexAudioSource on the given transforms from its current volume to
 * one target, one step per frame in the Tween coroutine. init fills parallel lists of sources,
 * start volumes and last applied offsets. Both constructors run init and then Play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dravonex;

public class AudioTween : TweenObject
{
    private List<DravonexAudioSource> sources;
    private List<float> sourceStartVolumes;
    private List<float> sourcesPreviosTween;
    private float endVolume;

    public AudioTween(Transform transform, float endVolume, float duration, EaseFunction ease, Callback callback) 
        : base(transform, 0, duration, ease, callback) 
    {
        this.endVolume = endVolume;

        init();
        Play();
    }

    public AudioTween(List<Transform> transforms, float endVolume, float duration, EaseFunction ease, Callback callback) 
        : base(transforms, 0, duration, ease, callback) 
    {
        this.endVolume = endVolume;

        init();
        Play();
    }

    public float Volume
    {
        get { return endVolume; }
    }

    protected override void init()
    {
        sources = new List<DravonexAudioSource>();
        sourceStartVolumes = new List<float>();
        sourcesPreviosTween = new List<float>();
        DravonexAudioSource source = null;

        // Transforms without a source are logged and skipped, so the three lists share indices
        // with each other but not with transforms.
        for (int i = 0; i < transforms.Count; i++)
        {
            source = transforms[i].GetComponent<DravonexAudioSource>();
            if (source != null)
            {
                sources.Add(source);
                sourceStartVolumes.Add(source.Volume);
                sourcesPreviosTween.Add(0);
                source = null;
            }
            else
                Singleton<DebugController>.Instance.LogError("AudioTween Can't animate volume of object name = " + transforms[i].name);
        }
    }

    protected override IEnumerator Tween()
    {
        float currentTween = 0;

        while (state != TweenObjectState.Stopped)
        {
            if (state != TweenObjectState.Paused)
            {
                // Clamped so the last step lands exactly on Duration. For example, Duration 1,
                // CurTime 0.95 and a DeltaTime of 0.1 give 1, and the tween stops.
                CurTime = CurTime + DravonexTime.DeltaTime < Duration ? CurTime + DravonexTime.DeltaTime : Duration;

                for (int i = 0; i < sources.Count; i++ )
                {
                    if (sources[i] != null)
                    {
                        // The ease runs from 0 to start minus end, and only the change since the
                        // last frame is subtracted, so volume changes made elsewhere are kept.
                        // With start 1, end 0.2 and a linear ease, half time gives an offset of
                        // 0.4 and a volume of 0.6.
                        currentTween = Ease(CurTime, 0, sourceStartVolumes[i] - endVolume, Duration);
                        sources[i].Volume -= currentTween - sourcesPreviosTween[i];
                        sourcesPreviosTween[i] = currentTween;
                    }
                }
                if (CurTime == Duration)
                    Stop();
            }
            yield return null;
        }
    }
}
