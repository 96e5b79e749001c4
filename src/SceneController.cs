/*
 * Base component for a main scene root. Subclasses supply the name, dependency lists, typed
 * context and lifecycle coroutines, and SceneLoader calls the public wrappers through
 * ISceneController. ChangeState switches between background and active mode by fading tagged UI
 * groups before the new state is stored. The dependency queries merge the scene's own lists with
 * those of every external scene registered in ExternalScenesManager at the moment of the call.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Dravonex;

public abstract class SceneController<TContext> : MonoBehaviour, ISceneController where TContext : class
{
	/// <summary>
	/// Written only by ChangeState, after the before-change coroutine has finished, so during that
	/// coroutine it still holds the old state.
	/// </summary>
	protected SceneState state;

	public abstract string GetSceneName ();

	protected abstract List<string> getExternalScenes();
	
	protected abstract List<Subscene> getSubscenes ();

	protected abstract List<string> getExternalSubscenes ();

	protected abstract TContext getSceneContext ();

	protected abstract IEnumerator onSceneReady (TContext context);

	protected abstract IEnumerator onBeforeSceneShow (TContext context);

	protected abstract IEnumerator onAfterSceneShow (TContext context);

	protected abstract IEnumerator onBeforeSceneUnload (string newScenName);

	protected virtual void Awake ()
	{
	}

	protected virtual void Start ()
	{
	}

	public IEnumerator ChangeState (SceneState newState)
	{
		// Both halves of the transition run on SyncCode's object, so they are owned there rather
		// than by this scene root.
		yield return SyncCode.Instance.StartCoroutine (OnBeforeSceneStateChange (newState));
		state = newState;
		yield return SyncCode.Instance.StartCoroutine (OnAfterSceneStateChange ());
	}

	protected virtual IEnumerator OnBeforeSceneStateChange (SceneState newState)
	{
		switch (newState) {
		case SceneState.BackgroundMode:
			return hideUI ();
		case SceneState.ActiveMode:
			return showUI ();
		default:
			// Any other state makes no UI change before the state is stored.
			return null;
		}
	}

	protected virtual IEnumerator OnAfterSceneStateChange ()
	{
		yield return null;
	}

	private IEnumerator showUI ()
	{
		// Showing brings the first-plane menu in before the background UI, and hideUI reverses
		// that order.
		yield return DravonexTagManager.ChangeVisibilityForObjectsWithTag<FirstPlaneMenuObjectTag> (true, 0.1f);
		yield return DravonexTagManager.ChangeVisibilityForObjectsWithTag<BgPlaneUIObjectTag> (true, 0.3f);
	}

	private IEnumerator hideUI ()
	{
		yield return DravonexTagManager.ChangeVisibilityForObjectsWithTag<BgPlaneUIObjectTag> (false, 0.3f);
		yield return DravonexTagManager.ChangeVisibilityForObjectsWithTag<FirstPlaneMenuObjectTag> (false, 0.1f);
	}

	public List<string> GetDependentScenes()
	{
		return getExternalScenes();
	}

	public List<Subscene> GetDependentLocalSubscenes ()
	{
		var subscenes = new List<Subscene> ();
		subscenes.AddRange (getSubscenes ());
		// These results are only complete after ExternalScenesManager has loaded this scene's
		// dependencies, which SceneLoader does before calling this. Duplicates are kept.
		var externalScenes = ExternalScenesManager.Instance.GetExternalScenes ();
		foreach (var externalScene in externalScenes) {
			subscenes.AddRange (externalScene.GetSubscenes ());
		}
		return subscenes;
	}
	
	public List<string> GetDependentExternalSubscenes ()
	{
		List<string> subscenes = new List<string> ();
		subscenes.AddRange (getExternalSubscenes ());
		List<IExternalSceneController> externalScenes = ExternalScenesManager.Instance.GetExternalScenes ();
		foreach (var externalScene in externalScenes) {
			subscenes.AddRange (externalScene.GetExternalSubscenes ());
		}
		return subscenes;
	}

	public object GetSceneContext ()
	{
		return getSceneContext ();
	}

	public IEnumerator OnSceneReady (object context)
	{
		// The "as" cast turns a context of the wrong type into null before the subclass sees it.
		yield return StartCoroutine (onSceneReady (context != null ? context as TContext : null));
	}

	public IEnumerator OnBeforeSceneShow (object context)
	{
		yield return StartCoroutine (onBeforeSceneShow (context != null ? context as TContext : null));
	}

	public IEnumerator OnAfterSceneShow (object context)
	{
		// This hook and the before-unload hook run on SyncCode, while the ready and before-show
		// hooks run on this component.
		yield return SyncCode.Instance.StartCoroutine (onAfterSceneShow (context != null ? context as TContext : null));
	}

	public IEnumerator OnBeforeSceneUnload (string newScenName)
	{
		yield return SyncCode.Instance.StartCoroutine (onBeforeSceneUnload (newScenName));
	}
}
