/*
 * Base component for an additively loaded scene that ExternalScenesManager registers, shows and
 * hides. Subclasses supply the name, subscene lists, typed context and lifecycle coroutines, and
 * the public wrappers expose them through the untyped IExternalSceneController interface. Show and
 * Hide each wrap the subclass coroutine between a BEFORE and an AFTER lifecycle event on the
 * global event manager.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public abstract class ExternalSceneController<TContext> : MonoBehaviour, IExternalSceneController where TContext : class
{
	/// <summary>
	/// Flipped before the subclass show or hide coroutine starts, so IsActive already reports the
	/// target state during the transition.
	/// </summary>
	private bool Active = false;

	public abstract string GetSceneName ();

	protected abstract List<Subscene> getSubscenes ();

	protected abstract List<string> getExternalSubscenes ();

	protected abstract TContext getSceneContext ();

	protected abstract IEnumerator onSceneReady ();

	protected abstract IEnumerator show (TContext context);

	protected abstract IEnumerator hide (TContext context);

	public List<Subscene> GetSubscenes ()
	{
		return getSubscenes ();
	}

	public List<string> GetExternalSubscenes ()
	{
		return getExternalSubscenes ();
	}

	public object GetContext ()
	{
		return getSceneContext ();
	}
	
	public IEnumerator OnSceneReady ()
	{
		yield return StartCoroutine (onSceneReady ());
	}

	public IEnumerator Show (object context)
	{
		GlobalEventManager.Instance.Raise (new ExternalSceneLifeCycleEvent (ExternalSceneLifeCycleEventType.BEFORE_OPEN, GetSceneName ()));
		Active = true;
		// The "as" cast turns a context of the wrong type into null, so subclasses must handle a
		// null context.
		yield return StartCoroutine (show (context != null ? context as TContext : null));
		GlobalEventManager.Instance.Raise (new ExternalSceneLifeCycleEvent (ExternalSceneLifeCycleEventType.AFTER_OPEN, GetSceneName ()));
	}

	public IEnumerator Hide (object context)
	{
		GlobalEventManager.Instance.Raise (new ExternalSceneLifeCycleEvent (ExternalSceneLifeCycleEventType.BEFORE_CLOSE, GetSceneName ()));
		Active = false;
		yield return StartCoroutine (hide (context != null ? context as TContext : null));
		GlobalEventManager.Instance.Raise (new ExternalSceneLifeCycleEvent (ExternalSceneLifeCycleEventType.AFTER_CLOSE, GetSceneName ()));
	}

	public bool IsActive ()
	{
		return Active;
	}

	public GameObject GetSceneObject ()
	{
		return gameObject;
	}
}
