/*
 * Scenario step that scales one or more game objects to a target scale through the TweenPerformer
 * singleton. Settings are stored at construction; a single target becomes a one-item list, and
 * interruptibility defaults to true. Play creates the tween and keeps its handle, which the
 * TweenObject property exposes and which decides completion.
 */
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class TweenScaleToScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    List<GameObject> targets;
    Vector3 endScale;
    float duration;
    EaseType ease;
    bool isInterruptable;
    TweenObject tweenObject;
    
    public TweenScaleToScenarioItem(GameObject target, Vector3 endScale, float duration, EaseType ease)
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(target);
        init(targets, endScale, duration, ease, true);
    }
    
    public TweenScaleToScenarioItem(GameObject target, Vector3 endScale, float duration, EaseType ease, bool isInterruptable)
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(target);
        init(targets, endScale, duration, ease, isInterruptable);
    }
    
    public TweenScaleToScenarioItem(List<GameObject> targets, Vector3 endScale, float duration, EaseType ease)
    {
        init(targets, endScale, duration, ease, true);
    }
    
    public TweenScaleToScenarioItem(List<GameObject> targets, Vector3 endScale, float duration, EaseType ease, bool isInterruptable)
    {
        init(targets, endScale, duration, ease, isInterruptable);
    }
    
    /// <summary>
    /// This is null until Play has been called.
    /// </summary>
    public TweenObject TweenObject
    {
        get
        {
            return tweenObject;
        }
    }
    
    #region ISyncScenarioItem
	
	/// <summary>
	/// A null handle, which exists before Play, counts as complete.
	/// </summary>
	public bool IsComplete()
	{
		return tweenObject == null || tweenObject.IsComplete();
	}
		
    public void Play()
    {
        // Unlike the move and shift steps, no tween context is passed here. Each call replaces the
        // previous handle.
        tweenObject = Singleton<TweenPerformer>.Instance.ScaleTo(targets, endScale, duration, ease);
    }

    public void Stop()
    {        
        if (!IsComplete())
        {
            tweenObject.Stop();
        }
    }
    
    /// <summary>
    /// Guarding with IsComplete skips the call both before Play and after the tween has finished.
    /// </summary>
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
    
    void init(List<GameObject> targets, Vector3 endScale, float duration, EaseType ease, bool isInterruptable)
    {
        this.targets = targets;
        this.endScale = endScale;
        this.duration = duration;
        this.ease = ease;
        this.isInterruptable = isInterruptable;
    }
    
}
