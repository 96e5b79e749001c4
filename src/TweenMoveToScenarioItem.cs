/*
 * Scenario step that moves one or more game objects to a destination through the TweenPerformer
 * singleton. The constructors only store the settings through init, wrapping a single target in a
 * one-item list and defaulting to interruptible. The tween itself is created in Play, and its
 * handle drives completion, stop and pause.
 */
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class TweenMoveToScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    List<GameObject> targets;
    Vector3 destination;
    float duration;
    EaseType ease;
    TweenContext tweenContext;
    bool isInterruptable;
    private TweenObject tweenObject;
    
    public TweenMoveToScenarioItem(GameObject target, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext)
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(target);
        init(targets, destination, duration, ease, tweenContext, true);
    }
    
    public TweenMoveToScenarioItem(GameObject target, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext, bool isInterruptable)
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(target);
        init(targets, destination, duration, ease, tweenContext, isInterruptable);
    }
    
    public TweenMoveToScenarioItem(List<GameObject> targets, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext)
    {
        init(targets, destination, duration, ease, tweenContext, true);
    }
    
    public TweenMoveToScenarioItem(List<GameObject> targets, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext, bool isInterruptable)
    {
        init(targets, destination, duration, ease, tweenContext, isInterruptable);
    }
    
    #region ISyncScenarioItem
	
	/// <summary>
	/// Before Play there is no tween, so the step already reports complete; a waiter polling it at
	/// that point would not wait.
	/// </summary>
	public bool IsComplete()
	{
		return tweenObject == null || tweenObject.IsComplete();
	}
	
    public void Play()
    {
        // Each call asks for a new tween and replaces the handle, so only the latest tween is
        // stopped or paused.
        tweenObject = Singleton<TweenPerformer>.Instance.MoveTo(targets, destination, duration, ease, tweenContext);
    }

    public void Stop()
    {        
        // The IsComplete check also covers the null handle, so Stop before Play does nothing.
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
    
    void init(List<GameObject> targets, Vector3 destination, float duration, EaseType ease, TweenContext tweenContext, bool isInterruptable)
    {
        this.targets = targets;
        this.destination = destination;
        this.duration = duration;
        this.ease = ease;
        this.tweenContext = tweenContext;
        this.isInterruptable = isInterruptable;
    }
}
