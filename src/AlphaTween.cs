/*
 * Fades transforms to one target alpha by giving each a component-specific alpha subtween and
 * waiting until all of them are complete. Play starts a polling coroutine on the SyncCode
 * singleton and plays every subtween. Pause and Stop are forwarded to the subtweens, and only this
 * object invokes the callback, from Stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class AlphaTween : TweenObject
{
    private List<TweenObject> subtweens;
    private float endAlpha;

    public AlphaTween(List<Transform> transforms, float endAlpha, float duration, EaseFunction ease, Callback callback) 
        : base(transforms, 0, duration, ease, callback) 
    {
        subtweens = new List<TweenObject>();
        this.endAlpha = endAlpha;

        // init reads endAlpha and fills subtweens, so it must run after both are set and before
        // Play.
        init();
        Play();
    }
    
    public float Alpha
    {
        get { return endAlpha; }
        private set { }
    }

    protected override void init()
    {
        ParticleAlpha particleAlpha = null;
        Renderer renderer = null;
        UIWidget widget = null;
        UIPanel panel = null;
        // Each transform gets one subtween, chosen in this order: ParticleAlpha, Renderer,
        // UIWidget, UIPanel. An object with both a Renderer and a UIWidget therefore fades through
        // its Renderer. Objects with none of these are logged and skipped.
        for (int i = 0; i < transforms.Count; i++)
        {
            particleAlpha = transforms[i].GetComponent<ParticleAlpha>();
            if (particleAlpha != null)
            {
                subtweens.Add(new ParticleAlphaTween(transforms[i], endAlpha, Duration, Ease, null));
                continue;
            }
            renderer = transforms[i].GetComponent<Renderer>();
            if (renderer != null)
            {
                subtweens.Add(new RendererAlphaTween(transforms[i], endAlpha, Duration, Ease, null));
                continue;
            }
            widget = transforms[i].GetComponent<UIWidget>();
            if (widget != null)
            {
                subtweens.Add(new WidgetAlphaTween(transforms[i], endAlpha, Duration, Ease, null));
                continue;
            }
            panel = transforms[i].GetComponent<UIPanel>();
            if (panel != null)
            {
                subtweens.Add(new PanelAlphaTween(transforms[i], endAlpha, Duration, Ease, null));
                continue;
            }
            Singleton<DebugController>.Instance.LogError("AlphaTween Can't animate alpha of object name = " + transforms[i].name);
        }
    }
    
    private bool isAllTweensComplete()
    {
        // With no subtweens this returns true at once. Unity runs a coroutine up to its first
        // yield inside StartCoroutine, so Stop and the callback then fire before the constructor
        // returns.
        for (int i = 0; i < subtweens.Count; i++)
            if (!subtweens[i].IsComplete())
                return false;
        return true;
    }

    public override void Play()
    {
        state = TweenObjectState.Active;
        // The coroutine is started only once; calling Play after Pause just restores the state and
        // resumes the subtweens.
        if (tweenCorutine == null)
        {
            tweenCorutine = Tween();
            Singleton<SyncCode>.Instance.StartCoroutine(tweenCorutine);
        }
        for (int i = 0; i < subtweens.Count; i++)
            subtweens[i].Play();
    }

    public override void Pause()
    {
        state = TweenObjectState.Paused;
        for (int i = 0; i < subtweens.Count; i ++)
            subtweens[i].Pause();
    }

    public override void Stop()
    {
        state = TweenObjectState.Stopped;
        if (tweenCorutine != null)
        {
            // Without the SyncCode singleton, Stop returns here, before the subtweens are stopped
            // or the callback runs.
            if(Singleton<SyncCode>.Instance == null)
                return ;
            Singleton<SyncCode>.Instance.StopCoroutine(tweenCorutine);
            tweenCorutine = null;
        }
        for (int i = 0; i < subtweens.Count; i++)
            subtweens[i].Stop();
        subtweens.Clear();
        if (Callback != null)
            Callback.Invoke();
    }

    protected override IEnumerator Tween()
    {
        while (!isAllTweensComplete())
            yield return null;
        Stop();
    }
}
