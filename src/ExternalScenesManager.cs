/*
 * Keeps a registry of additively loaded scene roots, keyed by each controller's scene name, and
 * drives their lifecycle. LoadExternalScenes first destroys registered scenes missing from the
 * requested list, then loads the levels still absent and registers the roots it finds. After that
 * it releases unused assets and spreads the scenes' cameras apart. Show, hide and view-action
 * sequences look scenes up in the registry and run the controller coroutines, and do nothing for
 * unknown names. SceneLoader and SceneController read this registry for their external scene
 * passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Dravonex;

public class ExternalScenesManager : Singleton<ExternalScenesManager>
{
	public const string NotLayersDrawSeparationShift = "NotLayersDrawSeparationShift";
	public const string LayersDrawSeparationShift = "LayersDrawSeparationShift";

	/// <summary>
	/// Keys come from each controller's GetSceneName, not from the level name passed to loading.
	/// The "already loaded" check compares requested level names against these keys, so a scene is
	/// only kept when its controller name equals its level name.
	/// </summary>
	private Dictionary<string, IExternalSceneController> externalScenes = new Dictionary<string, IExternalSceneController> ();

	protected ExternalScenesManager ()
	{
	}

	protected override void Init (GameObject root)
	{
	}

	public IEnumerator UnloadExternalScenes ()
	{
		// An empty list makes every registered scene count as unused, so every scene is destroyed
		// and the registry ends up empty.
		yield return StartCoroutine (unloadUnusedExternalScenes (new List<string> ()));
		yield return Resources.UnloadUnusedAssets ();
	}

	public IEnumerator LoadExternalScenes (List<string> externalScenes)
	{
		// Pruning runs first so that loadExternalScenes loads only names that are not still
		// registered. Example: with {A, B} loaded and {B, C} requested, A is destroyed, B is kept
		// and only C is loaded.
		yield return StartCoroutine (unloadUnusedExternalScenes (externalScenes));
		yield return StartCoroutine (loadExternalScenes (externalScenes));
		yield return Resources.UnloadUnusedAssets ();
		// Runs after registration so that cameras of newly loaded scenes are included.
		updateExternalSceneCamerasPositions ();
		log ();
	}

	public List<IExternalSceneController> GetExternalScenes ()
	{
		return externalScenes.Values.ToList ();
	}

	public IExternalSceneController GetExternalScene (string scene)
	{
		return externalScenes.ContainsKey (scene) ? externalScenes [scene] : null;
	}

	/// <summary>
	/// The sequence coroutine is started on SyncCode's object, so that object owns it rather than
	/// this manager.
	/// </summary>
	public Coroutine ApplyViewActionsSequence (params ExternalSceneViewAction[] acions)
	{
		return SyncCode.Instance.StartCoroutine (applyViewActionsSequenceCoroutine (acions));
	}

	public Coroutine ShowScene (string scene, object context)
	{
		DebugController.Instance.Log ("ExternalScenesManager.ShowScene() isContains(" + scene + ")" + externalScenes.ContainsKey (scene));
		if (externalScenes.ContainsKey (scene)) {
			return StartCoroutine (showExternalScene (scene, context));
		}
		// Callers can still yield on the result, because yielding null just waits one frame.
		return null;
	}

	public Coroutine HideScene (string scene, object context)
	{
		DebugController.Instance.Log ("ExternalScenesManager.HideScene() isContains(" + scene + ")" + externalScenes.ContainsKey (scene));
		if (externalScenes.ContainsKey (scene)) {
			return StartCoroutine (hideExternalScene (scene, context));
		}
		return null;
	}

	public bool IsActive (string scene)
	{
		if (externalScenes.ContainsKey (scene)) {
			return externalScenes [scene].IsActive ();
		}
		return false;
	}

	private IEnumerator applyViewActionsSequenceCoroutine (ExternalSceneViewAction[] actions)
	{
		foreach (var action in actions) {
			if (action.ActionType == ExternalSceneViewActionType.SHOW) {
				// For an unknown scene ShowScene returns null, so this step becomes a one-frame
				// wait instead of an error.
				yield return ShowScene (action.SceneName, action.Context);
			} else if (action.ActionType == ExternalSceneViewActionType.HIDE) {
				yield return HideScene (action.SceneName, action.Context);			
			}
			// Every action, including one whose type matches neither branch, is followed by a
			// one-frame pause before the next action.
			yield return null;
		}
		yield return null;
	}
	
	private IEnumerator showExternalScene (string scene, object context)
	{
		yield return StartCoroutine (externalScenes [scene].Show (context));
	}
	
	private IEnumerator hideExternalScene (string scene, object context)
	{
		yield return StartCoroutine (externalScenes [scene].Hide (context));
	}

	private IEnumerator unloadUnusedExternalScenes (List<string> externalScenes)
	{
		var repeats = new HashSet<string> ();
		foreach (var name in externalScenes) {
			if (this.externalScenes.ContainsKey (name)) {
				repeats.Add (name);
				DebugController.Instance.LogWarning ("repeated scene " + name);
			}
		}
		
		// The keys are copied first, because removing dictionary entries while enumerating its
		// Keys would throw.
		ArrayList names = new ArrayList (this.externalScenes.Keys);
		foreach (var name in names) {
			if (!repeats.Contains ((string)name)) {
				DebugController.Instance.LogWarning ("destroying scene " + name);
				// The controller is cast to MonoBehaviour so that its whole scene root object can
				// be destroyed, not just the component.
				Destroy (((MonoBehaviour)this.externalScenes [((string)name)]).gameObject);
				this.externalScenes.Remove (((string)name));
			}
		}
		
		yield return null;
	}
	
	private IEnumerator loadExternalScenes (List<string> externalScenes)
	{
		foreach (var name in externalScenes) {
			if (!this.externalScenes.ContainsKey (name)) {
				// Levels load one after another, and each is awaited before the next one starts.
				yield return Application.LoadLevelAdditiveAsync (name);
			}
		}
		
		// Roots are found by tag, so roots that are already registered are found again and skipped
		// by the ContainsKey check. New roots are reparented under this manager's object.
		var externalSceneRoots = GameObject.FindGameObjectsWithTag ("ExternalSceneRoot");
		foreach (var root in externalSceneRoots) {
			var externalScene = (IExternalSceneController)root.GetComponent (typeof(IExternalSceneController));
			if (!this.externalScenes.ContainsKey (externalScene.GetSceneName ())) {
				root.transform.parent = this.gameObject.transform;
				this.externalScenes.Add (externalScene.GetSceneName (), externalScene);
			}
		}
	}

	private void updateExternalSceneCamerasPositions ()
	{
		const float shift = 10000f;
		
		var minPositionX = -shift;
		var minPositionY = -shift;
		var i = 0f;
		foreach (var o in getLayersDrawSeparationObjects()) {
			if (o.CompareTag (NotLayersDrawSeparationShift)) {
				continue;
			}
			// Each placed object i (counting from 0) goes to x = -10000 - 10000*i, y = -10000, z =
			// 0, giving (-10000, -10000), then (-20000, -10000), then (-30000, -10000). Skipped
			// objects do not advance i.
			o.transform.localPosition = new Vector3 (minPositionX - shift * i, minPositionY);
			i++;
		}
	}

	private IEnumerable<GameObject> getLayersDrawSeparationObjects ()
	{
		foreach (var externalScene in externalScenes) {
			// The true argument also collects cameras on inactive objects. Cameras tagged
			// NotLayersDrawSeparationShift are left where they are.
			foreach (var externalCamera in externalScene.Value.GetSceneObject().GetComponentsInChildren<UICamera>(true)) {
				if (externalCamera.CompareTag (NotLayersDrawSeparationShift)) {
					continue;
				}
				yield return externalCamera.gameObject;
			}
		}
		// These tagged objects come after all external scene cameras, and the tag lookup returns
		// only active objects.
		foreach (var o in GameObject.FindGameObjectsWithTag(LayersDrawSeparationShift)) {
			yield return o;
		}
	}

	private void log ()
	{
		var names = ">>>>>>>>>> Load ExternalScenes: ";
		foreach (var name in externalScenes.Keys) {
			names += name + ", ";
		}
		DebugController.Instance.Log (names);
	}
}
