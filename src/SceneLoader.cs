/*
 * Runs a full scene switch as a chain of coroutines on one component. BeforeLoadScene locks
 * colliders and puts the current scene into background mode. LoadScene then destroys the tagged
 * scene root and loads the new level additively. It syncs external scenes and subscenes with the
 * new scene's dependencies and runs the ready and show hooks, raising numbered load-stage events
 * along the way. With showByEvent set, the final show steps wait for a ShowLoadedSceneEvent;
 * otherwise they run straight away.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader : MonoBehaviour
{
	/// <summary>
	/// Replaced by each LoadScene call, and read again later by the event-driven finish.
	/// </summary>
	private SceneLoaderStrategy _sceneLoaderStrategy;

	/// <summary>
	/// Updated only once the new scene has reached active mode, just before stage 10.
	/// </summary>
	private string CurrentSceneName = "MainScene";

	private bool Loading = false;
	/// <summary>
	/// Holds the context between a showByEvent load and the ShowLoadedSceneEvent that finishes it.
	/// </summary>
	private object TmpContext = null;

	private void Awake ()
	{
		StandardEventsModels.LoadSubscriptionModel (gameObject, SubscriptionModel.AWAKE_DESTROY,
		                                            new GlobalGameEventListener<ShowLoadedSceneEvent> (onShowLoadedSceneEvent));
	}

	private void onShowLoadedSceneEvent (ShowLoadedSceneEvent e)
	{
		// Events that arrive while no load is in progress are ignored.
		if (Loading) {
			StartCoroutine (onShowLoadedSceneEventCoroutine ());
		}
	}

	public Coroutine BeforeLoadScene (string sceneName)
	{
		// Colliders stay locked until the show step at stage 11.
		OverlieSingleton.Instance.LockAllColliders ();
		return StartCoroutine (beforeLoadSceneCoroutine (sceneName));
	}

	public Coroutine LoadScene (string sceneName, object context, SceneLoaderStrategy sceneLoaderStrategy, bool showByEvent)
	{
		_sceneLoaderStrategy = sceneLoaderStrategy;
		return StartCoroutine (loadSceneCoroutine (sceneName, context, showByEvent));
	}

	public bool IsLoading ()
	{
		return Loading;
	}

	public string GetCurrentSceneName ()
	{
		return CurrentSceneName;
	}

	public IEnumerator SetCurrentSceneState (SceneState newState)
	{
		DebugController.Instance.Log ("Sceneloader coroutine");
		var sceneController = getSceneController ();
		if (sceneController != null) {
			return sceneController.ChangeState (newState);
		}
		return null;
	}

	public IEnumerator UnLoadAll ()
	{
		var curSceneController = getSceneController ();
		if (curSceneController != null) {
			yield return StartCoroutine (curSceneController.ChangeState (SceneState.BackgroundMode));
		}
		yield return StartCoroutine (ExternalScenesManager.Instance.UnloadExternalScenes ());
		SubsceneManager.Instance.UnloadSubscenes ();
	}

	private IEnumerator beforeLoadSceneCoroutine (string sceneName)
	{
		DebugController.Instance.LogWarning ("scene loading start > " + sceneName);

		var curSceneController = getSceneController ();
		if (curSceneController != null) {
			// The unload hook runs before the scene is switched to background mode.
			yield return StartCoroutine (curSceneController.OnBeforeSceneUnload (sceneName));
			yield return StartCoroutine (curSceneController.ChangeState (SceneState.BackgroundMode));
		}
	}

	private IEnumerator loadSceneCoroutine (string sceneName, object context, bool showByEvent)
	{
		Loading = true;

		// The old root is captured before the new level loads, because both roots carry the same
		// tag.
		var curSceneRoot = GameObject.FindGameObjectWithTag ("SceneRoot");
		if (null == curSceneRoot) {
			DebugController.Instance.LogError ("SceneLoader fatal error: can't load current scene");
			yield break;
		}

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (1));

		yield return StartCoroutine (_sceneLoaderStrategy.OnBeforeSceneLoad (sceneName));

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (2));

		// Destroy is deferred, and the following yield passes at least a frame, so the old root is
		// gone before getSceneController looks for the new one.
		Destroy (curSceneRoot);
		yield return Resources.UnloadUnusedAssets ();

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (3));

		yield return Application.LoadLevelAdditiveAsync (sceneName);

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (4));

		var newSceneController = getSceneController ();
		if (newSceneController != null) {
			// Without a controller, every external scene is unloaded instead.
			yield return StartCoroutine (ExternalScenesManager.Instance.LoadExternalScenes (newSceneController.GetDependentScenes ()));
		} else {
			yield return StartCoroutine (ExternalScenesManager.Instance.UnloadExternalScenes ());
		}

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (5));

		if (newSceneController != null) {
			var dependentExternalSubscenes = newSceneController.GetDependentExternalSubscenes ();
			SubsceneManager.Instance.LoadSubscenes (newSceneController.GetDependentLocalSubscenes (), dependentExternalSubscenes);
		} else {
			SubsceneManager.Instance.UnloadSubscenes ();
		}

		HintManager.Instance.HideHint ();
		
		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (6));

		// Each external scene's ready coroutine finishes before the next starts, and all of them
		// finish before the new scene's own OnSceneReady.
		var externalScenes = ExternalScenesManager.Instance.GetExternalScenes ();
		foreach (var externalScene in externalScenes) {
			yield return StartCoroutine (externalScene.OnSceneReady ());
		}

		GlobalEventManager.Instance.Raise (new SceneLifeCycleEvent (SceneLifeCycleEventType.ON_SCENE_READY));
		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (7));

		if (newSceneController != null) {
			yield return StartCoroutine (newSceneController.OnSceneReady (context));
		}

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (8));
		
		// Stage 9 is raised only after this frame has finished rendering.
		yield return new WaitForEndOfFrame ();
		
		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (9));

		if (newSceneController != null) {
			yield return StartCoroutine (newSceneController.OnBeforeSceneShow (context));
			yield return StartCoroutine (newSceneController.ChangeState (SceneState.ActiveMode));
		}

		CurrentSceneName = sceneName;

		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (10));

		// With showByEvent the steps below are left to onShowLoadedSceneEventCoroutine. Loading
		// stays true so that the incoming event is accepted.
		if (!showByEvent) {
			GlobalEventManager.Instance.Raise (new SceneLifeCycleEvent (SceneLifeCycleEventType.ON_BEFORE_SCENE_SHOW));
			
			yield return StartCoroutine (_sceneLoaderStrategy.OnAfterSceneLoad ());
			
			GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (11));
			
			OverlieSingleton.Instance.UnlockAllColliders ();
			
			// Cleared before OnAfterSceneShow runs, so IsLoading already returns false during that
			// hook.
			Loading = false;
			
			DebugController.Instance.LogWarning ("scene loading complete > " + CurrentSceneName);
			
			if (newSceneController != null) {
				yield return StartCoroutine (newSceneController.OnAfterSceneShow (context));
			}

			GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (12));
			GlobalEventManager.Instance.Raise (new SceneLifeCycleEvent (SceneLifeCycleEventType.ON_AFTER_SCENE_SHOW));
		} else {
			TmpContext = context;
		}
		// Runs in both branches, including the one still waiting for the show event.
		yield return Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Repeats the non-event branch step for step, but uses the stored TmpContext.
	/// </summary>
	private IEnumerator onShowLoadedSceneEventCoroutine ()
	{
		var newSceneController = getSceneController ();
		GlobalEventManager.Instance.Raise (new SceneLifeCycleEvent (SceneLifeCycleEventType.ON_BEFORE_SCENE_SHOW));
		yield return StartCoroutine (_sceneLoaderStrategy.OnAfterSceneLoad ());
		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (11));
		OverlieSingleton.Instance.UnlockAllColliders ();
		Loading = false;
		DebugController.Instance.LogWarning ("scene loading complete > " + CurrentSceneName);
		if (newSceneController != null) {
			yield return StartCoroutine (newSceneController.OnAfterSceneShow (TmpContext));
		}
		GlobalEventManager.Instance.Raise (new SceneLoadStageEvent (12));
		GlobalEventManager.Instance.Raise (new SceneLifeCycleEvent (SceneLifeCycleEventType.ON_AFTER_SCENE_SHOW));
	}

	private static ISceneController getSceneController ()
	{
		var curSceneRoot = GameObject.FindGameObjectWithTag ("SceneRoot");
		if (null == curSceneRoot) {
			DebugController.Instance.LogError ("SceneLoader fatal error: can't load new scene");
			return null;
		}
		// Returns null when no object is tagged SceneRoot, and also when the root has no
		// ISceneController component.
		return (ISceneController)curSceneRoot.GetComponent (typeof(ISceneController));
	}
}
