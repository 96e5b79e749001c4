/*
 * Scenario step that fades one or more game objects to a target alpha through the TweenPerformer
 * singleton. Settings are stored at construction, a single target becoming a one-item list. Play
 * creates the tween and keeps its handle, which decides completion, stop and pause; before Play
 * the step counts as complete. It can always be interrupted.
 */
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class TweenFadeScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
	List<GameObject> targets;
	float endAlpha;
	float duration;
	EaseType ease;
	TweenObject tweenObject;

	public TweenFadeScenarioItem(GameObject target, float endAlpha, float duration, EaseType ease)
	{
		List<GameObject> targets = new List<GameObject>();
		targets.Add(target);
		init(targets, endAlpha, duration, ease);
	}

	public TweenFadeScenarioItem(List<GameObject> targets, float endAlpha, float duration, EaseType ease)
	{
		init(targets, endAlpha, duration, ease);
	}

	#region ISyncScenarioItem

	public bool IsComplete()
	{
		return tweenObject == null || tweenObject.IsComplete();
	}

	public void Play()
	{
		tweenObject = Singleton<TweenPerformer>.Instance.Fade(targets, endAlpha, duration, ease);
	}

	public void Stop()
	{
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
		return true;
	}

	#endregion

	void init(List<GameObject> targets, float endAlpha, float duration, EaseType ease)
	{
		this.targets = targets;
		this.endAlpha = endAlpha;
		this.duration = duration;
		this.ease = ease;
	}
}
