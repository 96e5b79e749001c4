/*
 * Keeps a registry of loaded subscenes by name and drives their panels. LoadSubscenes rebuilds the
 * registry. It drops local subscenes and any external ones no longer requested, registers the
 * given local ones hidden, and loads the requested external ones through the factory. It then
 * registers all their popups with PopupManager and sends every subscene a LOAD event. UpdateView
 * then shows, fades, enables or disables panels by subscene name and tracks each subscene's active
 * flag. FireSubsceneEvent passes named events to every ISubsceneObjectController on a subscene's
 * controller objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class SubsceneManager : Singleton<SubsceneManager>
{
	/// <summary>
	/// A name maps to at most one subscene; view and state methods skip names that are not in this
	/// registry.
	/// </summary>
	private Dictionary<string, Subscene> Subscenes = new Dictionary<string, Subscene>();

	public ExternalSubsceneFactory ExternalSubsceneFactory;

	#region init

	protected SubsceneManager()
	{
	}

	/// <summary>
	/// Creates the factory as a component on the given root object.
	/// </summary>
	protected override void Init(GameObject root)
	{
		ExternalSubsceneFactory = root.AddComponent<ExternalSubsceneFactory>();
	}

	#endregion init


	public void UnloadSubscenes()
	{
		// An empty keep-list removes every subscene, local and external, and destroys each
		// external instance.
		unloadUnusedSubscenes(new string[] { });
	}

	public void LoadSubscenes(List<Subscene> subscenes, List<String> externalSubscenesNames)
	{
		LoadSubscenes(subscenes, externalSubscenesNames.ToArray());
	}

	/// <summary>
	/// The order matters. Unloading first keeps the requested external instances, so the load step
	/// reuses them instead of rebuilding them. Popups and LOAD events then cover the final
	/// registry. For example, with A local and B and C external already loaded, a call with local D
	/// and externals [C, E] leaves D, C (reused) and a new E; A is dropped and B is destroyed.
	/// </summary>
	public void LoadSubscenes(List<Subscene> subscenes, params String[] externalSubscenesNames)
	{
		unloadUnusedSubscenes(externalSubscenesNames);
		loadLocalSubscenes(subscenes);
		loadExternalSubscenes(externalSubscenesNames);
		log();
		loadPopups();
		fireLoadEvent();
	}
	
	/// <summary>
	/// Each overload runs updateView as a coroutine on this manager; yielding the returned
	/// Coroutine waits until any fade has finished.
	/// </summary>
	public Coroutine UpdateView(SubsceneViewActionType actionType, 
		params String[] subscenesNames)
	{
		return StartCoroutine(updateView(actionType, null, null, subscenesNames));
	}

	public Coroutine UpdateView(SubsceneViewActionType actionType,
		Callback callback,
		params String[] subscenesNames)
	{
		return StartCoroutine(updateView(actionType, null, callback, subscenesNames));
	}
	
	public Coroutine UpdateView(SubsceneViewActionType actionType,
		float? time,
		params String[] subscenesNames)
	{
		return StartCoroutine(updateView(actionType, time, null, subscenesNames));
	}

	public Coroutine UpdateView(SubsceneViewActionType actionType,
		float? time,
		Callback callback,
		params String[] subscenesNames)
	{
		return StartCoroutine(updateView(actionType, time, callback, subscenesNames));
	}
	
	public Coroutine UpdateView(float? deltaTime,
		SubsceneViewActionType actionType, 
		float? time, 
		Callback callback,		
		params String[] subscenesNames)
	{
		return StartCoroutine(updateView(actionType, time, callback, subscenesNames));
	}	

	/// <summary>
	/// SHOW and FADE animate and are awaited; all enable and disable variants act at once. The
	/// _EXCEPT variants target every registered subscene that is not named. The OTHERWISE variants
	/// apply one action to the named subscenes and the opposite action to the rest.
	/// </summary>
	private IEnumerator updateView(SubsceneViewActionType actionType,
		float? time, Callback callback,
		params string[] subscenes)
	{
		if (actionType == SubsceneViewActionType.SHOW ||
			actionType == SubsceneViewActionType.FADE)
		{
			yield return StartCoroutine(doShowFadeViewAction(actionType, time, callback, subscenes));
		}
		else if (actionType == SubsceneViewActionType.ENABLE ||
			actionType == SubsceneViewActionType.DISABLE)
		{
			doEnableDisableViewAction(actionType, callback, subscenes);
		}
		else if (actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT ||
			actionType == SubsceneViewActionType.DISABLE_ALL_EXCEPT)
		{
			// With registry {A, B, C} and names [A], ENABLE_ALL_EXCEPT enables B and C and leaves
			// A as it was.
			doEnableDisableViewAction(
				actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT ? SubsceneViewActionType.ENABLE : SubsceneViewActionType.DISABLE,
				callback,
				getExceptScenes(subscenes)
			);
		}
		else if (actionType == SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE ||
			actionType == SubsceneViewActionType.DISABLE_OTHERWISE_ENABLE)
		{
			doEnableDisableViewAction(
				actionType == SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE ? SubsceneViewActionType.ENABLE : SubsceneViewActionType.DISABLE,
				null, subscenes);
			doEnableDisableViewAction(
				actionType == SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE ? SubsceneViewActionType.DISABLE : SubsceneViewActionType.ENABLE,
				callback,
				getExceptScenes(subscenes)
			);
		}
		else if (actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE ||
			actionType == SubsceneViewActionType.DISABLE_ALL_EXCEPT_OTHERWISE_ENABLE)
		{
			// Named subscenes get the opposite action and all others get the named one. With
			// registry {A, B, C} and names [A], ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE disables A and
			// enables B and C, which is the same result as DISABLE_OTHERWISE_ENABLE.
			doEnableDisableViewAction(
				actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE ? SubsceneViewActionType.DISABLE : SubsceneViewActionType.ENABLE,
				null, subscenes);
			doEnableDisableViewAction(
				actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE ? SubsceneViewActionType.ENABLE : SubsceneViewActionType.DISABLE,
				callback,
				getExceptScenes(subscenes)
			);
		}
		yield return null;
	}
	
	/// <summary>
	/// The active flags change first. SHOW then activates the panels and raises
	/// ON_AFTER_SUBSCENE_SHOW before tweening alpha to 1. FADE tweens alpha to 0 and only
	/// afterwards deactivates the panels and raises ON_AFTER_SUBSCENE_FADE.
	/// </summary>
	private IEnumerator doShowFadeViewAction(SubsceneViewActionType actionType, 			
		float? time,
		Callback callback,		
		params String[] subscenesNames)
	{
		setSubscenesActiveState(actionType == SubsceneViewActionType.SHOW, subscenesNames);
		// A null time falls back to 0.3 seconds; an explicit zero is kept.
		if (!time.HasValue) time = 0.3f;
		List<GameObject> panels = getPanels(subscenesNames);
		
		if (actionType == SubsceneViewActionType.SHOW)
		{
			foreach (GameObject p in panels)
			{
				p.SetActive(true);
			}
			GlobalEventManager.Instance.Raise(new SubsceneLifeCycleEvent(subscenesNames, SubsceneLifeCycleEventType.ON_AFTER_SUBSCENE_SHOW));
		}
		// The callback reaches only the tween, so when no panels matched it is never invoked.
		if (panels.Count > 0)
		{
			yield return SyncCodeExtensions.ExecuteOperations(SyncCode.Instance, 
				TweenPerformer.Instance.Fade(panels, (actionType == SubsceneViewActionType.SHOW ? 1 : 0), time.Value, 
				                             EaseType.Linear, callback));
		}
		
		// Panels are deactivated only after the tween finishes, so they stay visible while fading
		// out.
		if (actionType == SubsceneViewActionType.FADE)
		{
			foreach (GameObject p in panels)
			{
				p.SetActive(false);
			}
			GlobalEventManager.Instance.Raise(new SubsceneLifeCycleEvent(subscenesNames, SubsceneLifeCycleEventType.ON_AFTER_SUBSCENE_FADE));
		}
	}

	private void doEnableDisableViewAction(SubsceneViewActionType actionType,
		Callback callback,
		List<String> subscenesNames)
	{
		doEnableDisableViewAction(actionType, callback, subscenesNames.ToArray());
	}

	/// <summary>
	/// Unlike SHOW and FADE, this sets alpha and active state at once with no tween, and it calls
	/// the callback even when no panel matched.
	/// </summary>
	private void doEnableDisableViewAction(SubsceneViewActionType actionType,
		Callback callback,
		params String[] subscenesNames)
	{
		setSubscenesActiveState(actionType == SubsceneViewActionType.ENABLE, subscenesNames); 
		List<GameObject> panels = getPanels(subscenesNames);
		foreach (GameObject p in panels)
		{
			p.GetComponent<UIPanel>().alpha = (actionType == SubsceneViewActionType.ENABLE ? 1 : 0);
			p.SetActive(actionType == SubsceneViewActionType.ENABLE);
		}
		if (callback != null)
		{
			callback.Invoke();
		}
	}

	public void FireSubsceneEvent(String eventType, params String[] subscenes)
	{
		FireSubsceneEvent(eventType, null, subscenes);
	}

	/// <summary>
	/// An unknown name is only logged and does not stop delivery to the remaining names.
	/// </summary>
	public void FireSubsceneEvent(String eventType, System.Object context, params String[] subscenes)
	{
		foreach (String subscene in subscenes)
		{
			FireSubsceneEvent(eventType, context, subscene);
		}
	}

	/// <summary>
	/// Calls UpdateData on every component that implements ISubsceneObjectController on each
	/// controller object, so one object can hold several receivers. A null or unknown name is
	/// logged as an error and skipped.
	/// </summary>
	public void FireSubsceneEvent(String eventType, System.Object context, String subsceneName)
	{
		DebugController.Instance.Log("SubsceneManager.FireSubsceneEvent() : eventType = " + eventType + ", subsceneName = " + subsceneName);
		if (null == subsceneName || !Subscenes.ContainsKey(subsceneName))
		{
			DebugController.Instance.LogError("Error! SubsceneManager.FireSubsceneEvent() : subsceneName " + subsceneName + " is not exist");
			return;
		}
		Subscene subscene = Subscenes[subsceneName];
		foreach (GameObject subsceneObject in subscene.Controllers)
		{
			MonoBehaviour[] behaviours = subsceneObject.GetComponents<MonoBehaviour>();
			for (int i = 0; i < behaviours.Length; i++)
			{
				ISubsceneObjectController controller = behaviours[i] as ISubsceneObjectController;
				if (null != controller)
				{
					controller.UpdateData(eventType, context);
				}
			}
		}
	}
	
	/// <summary>
	/// Unknown names count as inactive.
	/// </summary>
	public bool IsSubsceneActive(String subsceneName)
	{
		if (!Subscenes.ContainsKey(subsceneName))
		{
			return false;
		}
		return Subscenes[subsceneName].IsActive();
	}
	
	/// <summary>
	/// Names that are already registered, whether local or external, are skipped. Because local
	/// subscenes load first, a local subscene wins over an external one with the same name.
	/// </summary>
	private void loadExternalSubscenes(params String[] externalSubscenesNames)
	{
		foreach (String externalSubsceneName in externalSubscenesNames)
		{
			if (!Subscenes.ContainsKey(externalSubsceneName))
			{
				Subscenes.Add(externalSubsceneName, ExternalSubsceneFactory.LoadExternalSubscene(externalSubsceneName));
			}
		}
	}
	
	/// <summary>
	/// Every panel of each given subscene is hidden and zeroed, even when its name is already
	/// registered. Only the first subscene with a given name is registered and marked inactive, and
	/// null entries are skipped.
	/// </summary>
	private void loadLocalSubscenes(List<Subscene> subscenes)
	{
		foreach (Subscene subscene in subscenes)
		{
			if (null == subscene)
			{
				continue;
			}			
			foreach (UIPanel p in subscene.Objects ?? new List<UIPanel>())
			{
				if (null != p)
				{
					p.gameObject.SetActive(false);
					p.alpha = 0;
				}
			}
			if (!Subscenes.ContainsKey(subscene.SubsceneName))
			{
				Subscenes.Add(subscene.SubsceneName, subscene);
				subscene.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// The keep-set holds the requested names that are already registered. Local subscenes are
	/// always dropped. External ones stay only if requested; otherwise the factory destroys their
	/// instance.
	/// </summary>
	private void unloadUnusedSubscenes(String[] externalSubscenesNames)
	{
		HashSet<String> used = new HashSet<String>();
		foreach (String subsceneName in externalSubscenesNames)
		{
			if (Subscenes.ContainsKey(subsceneName))
			{
				used.Add(subsceneName);
			}
		}
		// The loop walks a copy of the keys, because removing entries while enumerating the
		// dictionary itself would throw.
		ArrayList keys = new ArrayList(Subscenes.Keys);
		foreach (String key in keys)
		{
			if (Subscenes[key].IsExternal())
			{
				if (!used.Contains(key))
				{
					ExternalSubsceneFactory.UnloadExternalSubscene(key);
					Subscenes.Remove(key);
				}
			}
			else
			{
				Subscenes.Remove(key);
			}
		}
	}
	
	/// <summary>
	/// Collects the popup declarations of every registered subscene and drops duplicates found by
	/// List.Contains, which uses the type's Equals. It then hands the whole set to PopupManager in
	/// one call.
	/// </summary>
	private void loadPopups()
	{
		List<PopupDeclaration> popups = new List<PopupDeclaration>();
		foreach (KeyValuePair<string, Subscene> pair in Subscenes)
		{
			if (pair.Value.Popups != null)
			{
				foreach (PopupDeclaration declaration in pair.Value.Popups)
				{
					if (!popups.Contains(declaration))
					{
						popups.Add(declaration);
					}
				}
			}
		}
		PopupManager.Instance.LoadPopups(popups.ToArray());
	}
	
	/// <summary>
	/// Flattens the panels of the named subscenes into their GameObjects, skipping unknown names,
	/// null lists and null panels; the result may be empty.
	/// </summary>
	private List<GameObject> getPanels(params String[] subsceneNames)
	{
		List<GameObject> result = new List<GameObject>();
		foreach (String subsceneName in subsceneNames)
		{
			if (Subscenes.ContainsKey(subsceneName) && null != Subscenes[subsceneName].Objects)
			{
				foreach (UIPanel p in Subscenes[subsceneName].Objects)
				{
					if (null != p)
					{
						result.Add(p.gameObject);
					}
				}
			}
		}
		return result;
	}	
	
	private void log()
	{
		String scenes = ">>>>>>>>>> Load Subscenes: ";
		foreach (String scene in Subscenes.Keys)
		{
			scenes += scene + ", ";
		}
		DebugController.Instance.Log(scenes);		
	}
	
	/// <summary>
	/// Sends LOAD to every registered subscene, including those kept from an earlier load, not only
	/// the newly added ones.
	/// </summary>
	private void fireLoadEvent()
	{
		foreach (String scene in Subscenes.Keys)
		{
			FireSubsceneEvent(SubscenesMainEventModel.LOAD, scene);
		}
	}
	
	/// <summary>
	/// Returns the registered names that are not in the given list; with registry {A, B, C} and
	/// input [B, X] it yields [A, C], and X is ignored.
	/// </summary>
	private List<String> getExceptScenes(params String[] subscenes) {
		List<String> allSubscenes = new List<string>();
		ArrayList exceptNames = new ArrayList(subscenes);
		foreach(String subscene in Subscenes.Keys) {
			if (!exceptNames.Contains(subscene))
			{
				allSubscenes.Add(subscene);
			}
		}
		return allSubscenes;
	}
	
	/// <summary>
	/// Only the flag changes here; callers change the panels, and unknown names are ignored.
	/// </summary>
	private void setSubscenesActiveState(bool active, params String[] subscenes)
	{
		foreach (String subscene in subscenes)
		{
			if (Subscenes.ContainsKey(subscene))
			{
				Subscenes[subscene].SetActive(active);
			}
		}
	}
}
