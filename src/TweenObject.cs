/*
 * Base for tweens that drive a list of transforms through a coroutine run on SyncCode.Instance.
 * The subclasses here call init and then Play in their constructors, and Play starts the Tween
 * coroutine only once. Pause and a later Play change the state that the coroutine checks each
 * frame. Stop ends the coroutine, invokes the callback and makes IsComplete return true.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;

public abstract class TweenObject : ISyncOperation, ISyncScenarioItem
{
    protected enum TweenObjectState
    {
        Undefined = 0,
        Active = 1,
        Paused = 2,
        Stopped = 3,
    }

    protected List<Transform> transforms;

    //現在の経過時間
    float curTime;
    //終了経過時間
    float duration;
    //再生時終了後に実行する
    Callback callback;
    //EaseFunctionの核
    EaseFunction ease;

    //コルーチン操作処理
    protected IEnumerator tweenCorutine;
    //再生状態
    protected TweenObjectState state;

    /// <summary>
    /// Tween用処理
    /// </summary>
    protected abstract IEnumerator Tween();

    public TweenObject (List<Transform>transforms, float curTime, float duration,
                        EaseFunction ease, Callback callback)
    {

        this.transforms = transforms;
        state = TweenObjectState.Undefined;
        this.curTime = curTime;
        this.duration = duration;
        this.ease = ease;
        this.callback = callback;
        this.tweenCorutine = null;
    }

    public TweenObject (Transform transform, float curTime, float duration,
                        EaseFunction ease, Callback callback)
    {
        this.transforms = new List<Transform>();
        this.transforms.Add(transform);
        this.state = TweenObjectState.Undefined;
        this.curTime = curTime;
        this.duration = duration;
        this.ease = ease;
        this.callback = callback;
        this.tweenCorutine = null;
    }

    public Transform Transform {
        get {
            // Null unless exactly one transform is held, as with the single-transform constructor.
            return ((transforms != null) && (transforms.Count == 1)) ? transforms [0] : null;
        }
    }

    public List<Transform> Transforms {
        get {
            return transforms;
        }
    }

    public float CurTime {get
        {
            return curTime;
        }
        protected set
        {
            // Only moves forward: with curTime 0.5, setting 0.3 keeps 0.5 and setting 0.7 gives
            // 0.7.
            curTime = curTime < value ? value : curTime;
        }
    }

    public float Duration {
        get {
            return duration;
        }
    }

    public Callback Callback
    {
        get {
            return callback;
        }
    }

    public EaseFunction Ease {
        get {
            return ease;
        }
    }

    /// <summary>
    /// Tweenに必要な情報を取得する
    /// </summary>
    protected virtual void init()
    {
    }

    /// <summary>
    /// Tweenを再生する（コルーチン開始）
    /// </summary>
    public virtual void Play()
    {
        state = TweenObjectState.Active;

        // A Play after Pause only sets the state back to Active, because the running coroutine is
        // kept and not started a second time.
        if (tweenCorutine == null)
        {
            tweenCorutine = Tween();
            Dravonex.SyncCode.Instance.StartCoroutine(tweenCorutine);
        }
    }

    /// <summary>
    /// Tweenを一時停止する（コルーチンは動いているが
    /// 処理は行わない）
    /// </summary>
    public virtual void Pause ()
    {
        state = TweenObjectState.Paused;
    }

    /// <summary>
    /// 処理を停止する
    /// </summary>
    public virtual void Stop ()
    {
        state = TweenObjectState.Stopped;

        if (tweenCorutine != null)
        {
            // Without a SyncCode instance the method returns here with state already Stopped.
            // tweenCorutine stays set and the callback is not invoked.
            if(SyncCode.Instance == null)
            {
                return;
            }

            SyncCode.Instance.StopCoroutine (tweenCorutine);
            tweenCorutine = null;
        }

        // Subclass coroutines call Stop on reaching Duration, so this is where completion is
        // reported. Calling Stop again after the coroutine is cleared invokes the callback again.
        if (callback != null)
        {
            // 停止時にコールバックを呼び出す
            callback.Invoke ();
        }
    }

    public bool IsComplete()
    {
        return state == TweenObjectState.Stopped;
    }
}
