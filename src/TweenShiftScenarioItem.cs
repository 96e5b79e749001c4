/*
 * Scenario step that shifts one or more game objects through ShiftBy on the TweenPerformer
 * singleton, passing the stored destination, duration, ease and context. Play and Stop are virtual
 * and init is protected, so a subclass can use the empty constructor, fill the settings through
 * init and change how the tween is started. Completion follows the tween handle, which is null,
 * and so counts as complete, until Play runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class TweenShiftScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    List<GameObject> targets;
    Vector3 destination;
    float duration;
    EaseType ease;
    TweenContext tweenContext;
    bool isInterruptable;
    protected TweenObject tweenObject;
    
    /// <summary>
    /// Leaves targets null and the other settings at their defaults until init is called.
    /// </summary>
    public TweenShiftScenarioItem()
    {
    }
    
    public TweenShiftScenarioItem(GameObject target, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext)
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(target);
        init(targets, destination, duration, ease, tweenContext, true);
    }
    
    public TweenShiftScenarioItem(GameObject target, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext, bool isInterruptable)
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(target);
        init(targets, destination, duration, ease, tweenContext, isInterruptable);
    }
    
    public TweenShiftScenarioItem(List<GameObject> targets, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext)
    {
        init(targets, destination, duration, ease, tweenContext, true);
    }
    
    public TweenShiftScenarioItem(List<GameObject> targets, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext, bool isInterruptable)
    {
        init(targets, destination, duration, ease, tweenContext, isInterruptable);
    }

    public TweenObject TweenObject
    {
        get
        {
            return tweenObject;
        }
    }
    
    public Vector3 Destination
    {
        get
        {
            return destination;
        }
    }
    
    public float Duration
    {
        get
        {
            return duration;
        }
    }
    
    /// <summary>
    /// Maps the stored ease type to an ease function through the static TweenPerformer.Ease table,
    /// indexed by that type.
    /// </summary>
    public EaseFunction Ease
    {
        get
        {
            return TweenPerformer.Ease[ease];
        }
    }

    #region ISyncScenarioItem
	
	public bool IsComplete()
	{
		return tweenObject == null || tweenObject.IsComplete();
	}
	
    public virtual void Play()
    {
        // Destination and Duration are read through their properties, which return the stored
        // fields, while the ease is passed as the raw enum value.
        tweenObject = Singleton<TweenPerformer>.Instance.ShiftBy(targets, Destination, Duration, ease, tweenContext);
    }

    public virtual void Stop()
    {        
        // This check covers both the null handle before Play and a tween that has already
        // finished.
        if (!IsComplete())
        {
            tweenObject.Stop();
        }
    }
    
    public void Pause()
    {
        if (!IsComplete())
        {
			tweenObject.Pause();
        }
    }
	
	#endregion

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return isInterruptable;
	}
	
	#endregion
    
    protected void init(List<GameObject> targets, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext, bool isInterruptable)
    {
        this.targets = targets;
        this.destination = destination;
        this.duration = duration;
        this.ease = ease;
        this.tweenContext = tweenContext;
        this.isInterruptable = isInterruptable;
    }
}
