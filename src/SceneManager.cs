/*
 * Fronts scene navigation by handing the actual loads, state changes and scene history to an
 * AbstractSceneManager component that it adds to itself in Init. Two decisions stay here: when to
 * capture a backdrop screenshot, and which loader strategy to pass along. Every forward or
 * backward load runs the same three steps in order: notify BeforeLoadScene, refresh the screenshot
 * if the scene being left is a registered substrate scene, then load with a strategy chosen by
 * whether the current and target scenes are substrate or substrate-dependant. An overlay scene is
 * shown by first putting the current scene into background mode, and it is hidden in the reverse
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dravonex;
using UnityEngine;

public class SceneManager : Singleton<SceneManager>
{
	/// <summary>
	/// Created in Init, so every delegating method assumes Init has already run; before that the
	/// field is null.
	/// </summary>
	private AbstractSceneManager AbstractSceneManager;

	/// <summary>
	/// Holds the last backdrop captured by refreshSubstrateScreenshot. It is left unchanged when
	/// the scene being left is not a substrate scene, so it can still hold a picture from an
	/// earlier transition.
	/// </summary>
	private Texture2D SubstrateSceneScreenshot;

	/// <summary>
	/// Filled by RegisterSubstrateScenes; membership here drives both the screenshot capture and
	/// the choice of strategy.
	/// </summary>
	private List<string> SubstrateScenes = new List<string>();

	/// <summary>
	/// Starts empty; only IsSubstrateDependantScene and the strategy selection read it.
	/// </summary>
	private string[] SubstrateDependantScenes = new string[] { };
	
	/// <summary>
	/// A protected constructor stops outside code from creating the manager with new, so instances
	/// come through the singleton base.
	/// </summary>
	protected SceneManager() { }

	/// <summary>
	/// Init is meant to be called by name with the root object, per the SingletonImpl contract,
	/// which is why its signature must not change.
	/// </summary>
	protected override void Init(GameObject root)
	{
		AbstractSceneManager = gameObject.AddComponent<AbstractSceneManager>();
	}

	#region public methods

	/// <summary>
	/// Регистрирует подложные сцены.
	/// </summary>
	/// <param name="scenes">Scenes.</param>
	public void RegisterSubstrateScenes(string[] scenes)
	{
		// AddRange keeps duplicates; they do no harm because the list is only queried with
		// Contains.
		SubstrateScenes.AddRange(scenes);
	}

	/// <summary>
	/// Загружает сцену.
	/// </summary>
	/// <param name="sceneName">Name сцены.</param>
	public Coroutine LoadScene(string sceneName)
	{
		return LoadScene(sceneName, null, false);
	}

	/// <summary>
	/// Загружает сцену с контекстом.
	/// 
	/// <param name="sceneName">Name сцены.</param>
	/// <param name="context">Context.</param>
	public Coroutine LoadScene(string sceneName, object context)
	{
		return LoadScene(sceneName, context, false);
	}

	/// <summary>
	/// Загружает сцену.
	/// 
	/// </summary>
	/// <param name="sceneName">Name сцены.</param>
	public Coroutine LoadSceneAndShowByEvent(string sceneName)
	{
		// The true flag is only passed through to AbstractSceneManager.LoadScene as showByEvent;
		// this class does nothing else with it.
		return LoadScene(sceneName, null, true);
	}

	/// <summary>
	/// Загружает сцену с контекстом.
	/// 
	/// <param name="sceneName">Name сцены.</param>
	/// <param name="context">Context.</param>
	public Coroutine LoadSceneAndShowByEvent(string sceneName, object context)
	{
		return LoadScene(sceneName, context, true);
	}

	/// <summary>
	/// Загружает предыдущую сцену.
	/// </summary>
	public Coroutine LoadPreviousScene()
	{
		return loadPreviousScene(null, false);
	}

	/// <summary>
	/// Загружает предыдущую сцену с контекстом.
	/// </summary>
	public Coroutine LoadPreviousScene(object context)
	{
		return loadPreviousScene(context, false);
	}

	/// <summary>
	/// Загружает предыдущую сцену и показывает
	/// </summary>
	public Coroutine LoadPreviousSceneAndShowByEvent()
	{
		return loadPreviousScene(null, true);
	}

	/// <summary>
	/// Загружает предыдущую сцену и показывает с контекстом.
	/// </summary>
	public Coroutine LoadPreviousSceneAndShowByEvent(object context)
	{
		return loadPreviousScene(context, true);
	}
	
	/// <summary>
	/// Полностью перезагружает текущую сцену.
	/// </summary>
	public Coroutine FullReloadCurrentScene()
	{
		return StartCoroutine(fullReloadCoroutine());
	}

	public Coroutine SetCurrentSceneState(SceneState newState)
	{
		return AbstractSceneManager.SetCurrentSceneState(newState);
	}

	public object GetSceneLastContext(string sceneName)
	{
		return AbstractSceneManager.GetSceneLastContext(sceneName);
	}

	public Coroutine ShowExternalSceneOnForeground(string externalSceneName, object context)
	{
		// The coroutine is started on the SyncCode singleton rather than on this component, so it
		// runs on that object.
		return Singleton<SyncCode>.Instance.StartCoroutine(showExternalSceneOnForegroundCoroutine(externalSceneName, context));
	}

	public Coroutine HideExternalSceneOnForeground(string externalSceneName, object context)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(hideExternalSceneOnForegroundCoroutine(externalSceneName, context));
	}

	public bool IsSubstrateScene(string sceneName)
	{
		return SubstrateScenes.Contains(sceneName);
	}

	public bool IsSubstrateDependantScene(string sceneName)
	{
		return SubstrateDependantScenes.Contains(sceneName);
	}
	
	public int GetSceneDepth()
	{
		return AbstractSceneManager.GetSceneDepth();
	}

	public string GetCurrentSceneName()
	{
		return AbstractSceneManager.GetCurrentSceneName();
	}

	public string GetPreviousSceneName()
	{
		return AbstractSceneManager.GetPreviousSceneName();
	}

	public Texture2D GetSubstrateScreenshot()
	{
		return SubstrateSceneScreenshot;
	}

	public Coroutine LoadInitialGameScene(object context)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(loadInitialGameSceneCoroutine(context));
	}
	#endregion

	#region private methods

	/// <summary>
	/// All four public LoadScene variants funnel through here, so each of them gets the same
	/// notify, capture and load sequence.
	/// </summary>
	private Coroutine LoadScene(string sceneName, object context, bool showByEvent)
	{
		return StartCoroutine(LoadSceneCoroutine(sceneName, context, showByEvent));
	}

	private IEnumerator LoadSceneCoroutine(string sceneName, object context, bool showByEvent)
	{		
		// The notification comes first, while the outgoing scene is still the current one.
		yield return AbstractSceneManager.BeforeLoadScene(sceneName);
		// The capture has to finish before the load starts, while the outgoing scene is still on
		// screen.
		yield return Singleton<SyncCode>.Instance.StartCoroutine(refreshSubstrateScreenshot());
		// The strategy is computed after both yields, from the scene current at that moment and
		// the target. For example, leaving one registered substrate scene for another picks
		// SubstrateToSubstrateSceneLoaderStrategy.
		yield return AbstractSceneManager.LoadScene(sceneName, context, getApropriateLoadingStrategy(GetCurrentSceneName(), sceneName), showByEvent);
	}

	private Coroutine loadPreviousScene(object context, bool showByEvent)
	{
		return StartCoroutine(loadPreviousSceneCoroutine(context, showByEvent));
	}

	private IEnumerator loadPreviousSceneCoroutine(object context, bool showByEvent)
	{
		//в качестве имени сцены передаем null, дабы показать, что не загружаем новую
		yield return AbstractSceneManager.BeforeLoadScene(null);
		yield return Singleton<SyncCode>.Instance.StartCoroutine(refreshSubstrateScreenshot());
		// The strategy target is the previous scene, so going back follows the same substrate
		// rules as going forward.
		yield return AbstractSceneManager.LoadPreviousScene(context, getApropriateLoadingStrategy(GetCurrentSceneName(), GetPreviousSceneName()), showByEvent);
	}

	private IEnumerator fullReloadCoroutine()
	{
		// Everything is unloaded first, and the current name and context are read afterwards, so
		// AbstractSceneManager must still report them after UnLoadAll for the reload to return to
		// the same scene.
		yield return AbstractSceneManager.UnLoadAll();
		// The reload goes through the normal LoadScene path, so the screenshot refresh and
		// strategy choice apply here too.
		yield return LoadScene(GetCurrentSceneName(), AbstractSceneManager.GetCurrentSceneContext());
	}

	private IEnumerator loadInitialGameSceneCoroutine(object context)
	{
		// The scene name is fixed here, and Clear runs only after this load has completed.
		yield return LoadScene("MainScene", context);
		AbstractSceneManager.Clear();
	}

	private IEnumerator refreshSubstrateScreenshot()
	{
		// A capture is taken only when the scene being left is a substrate scene; otherwise the
		// previous screenshot is kept.
		if (SubstrateScenes.Contains(GetCurrentSceneName()))
		{
			// Cleared first, so GetSubstrateScreenshot returns null while the new capture is
			// pending.
			SubstrateSceneScreenshot = null;
			yield return Resources.UnloadUnusedAssets();
			// ReadPixels only sees a finished frame after rendering completes, so the capture
			// waits for the end of the frame.
			yield return new WaitForEndOfFrame();
			// This overload reads the whole screen into ScreenshotMaker's single reused texture.
			SubstrateSceneScreenshot = Singleton<ScreenshotMaker>.Instance.GetCamerasScreenshot();
		}
		yield return null;
	}

	/// <summary>
	/// The pairs are tested in order and the first match wins, so a scene found in both lists
	/// counts as substrate. Any other pair, including a null name or a scene in neither list, falls
	/// through to DefaultSceneLoaderStrategy.
	/// </summary>
	private SceneLoaderStrategy getApropriateLoadingStrategy(string curScene, string newScene)
	{
		if (IsSubstrateScene(curScene) && IsSubstrateScene(newScene))
		{
			return Singleton<SceneLoaderStrategyFactory>.Instance.GetStrategy<SubstrateToSubstrateSceneLoaderStrategy>();
		}
		if (IsSubstrateScene(curScene) && IsSubstrateDependantScene(newScene))
		{
			return Singleton<SceneLoaderStrategyFactory>.Instance.GetStrategy<SubstrateToSubstrateDependantLoaderStrategy>();
		}
		if (IsSubstrateDependantScene(curScene) && IsSubstrateScene(newScene))
		{
			return Singleton<SceneLoaderStrategyFactory>.Instance.GetStrategy<SubstrateDependantToSubstrateSceneLoaderStrategy>();
		}
		if (IsSubstrateDependantScene(curScene) && IsSubstrateDependantScene(newScene))
		{
			return Singleton<SceneLoaderStrategyFactory>.Instance.GetStrategy<SubstrateDependantToSubstrateDependantSceneLoaderStrategy>();
		}

		return Singleton<SceneLoaderStrategyFactory>.Instance.GetStrategy<DefaultSceneLoaderStrategy>();
	}

	private IEnumerator showExternalSceneOnForegroundCoroutine(string externalSceneName, object context)
	{
		// The background scene is switched to background mode before the overlay appears; hiding
		// reverses this and restores ActiveMode only after the overlay is gone.
		yield return AbstractSceneManager.SetCurrentSceneState(SceneState.BackgroundMode);
		yield return Singleton<ExternalScenesManager>.Instance.ShowScene(externalSceneName, context);
	}

	private IEnumerator hideExternalSceneOnForegroundCoroutine(string externalSceneName, object context)
	{
		yield return Singleton<ExternalScenesManager>.Instance.HideScene(externalSceneName, context);
		yield return AbstractSceneManager.SetCurrentSceneState(SceneState.ActiveMode);
	}
	#endregion
}
