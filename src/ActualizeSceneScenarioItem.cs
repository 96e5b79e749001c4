/*
 * Scenario step that makes a named scene the current one and finishes when a chosen scene
 * lifecycle event arrives. Play starts a coroutine on the SyncCode singleton. If the current scene
 * already has the wanted name, the step completes at once; otherwise it attaches a global listener
 * and asks the scene manager to load the scene. The listener's callback calls Stop, which detaches
 * it and sets the completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

class ActualizeSceneScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    string sceneName;
    object sceneContext;
    SceneLifeCycleEventType compliteLifeCycleEventType;
    
    readonly IGameEventListener compliteListener;
    bool complite;
    
    public ActualizeSceneScenarioItem(string sceneName, object sceneContext, SceneLifeCycleEventType compliteLifeCycleEventType)
    {
        complite = false;
        this.sceneName = sceneName;
        this.sceneContext = sceneContext;
        this.compliteLifeCycleEventType = compliteLifeCycleEventType;
        compliteListener = new GlobalGameEventListener<SceneLifeCycleEvent>(onSceneLifeCycleEvent);
    }
    
    public ActualizeSceneScenarioItem(string sceneName, object sceneContext, SceneLifeCycleEventType compliteLifeCycleEventType, bool waitEndOfTeaching)
    {
        complite = false;
        this.sceneName = sceneName;
        this.sceneContext = sceneContext;
        this.compliteLifeCycleEventType = compliteLifeCycleEventType;
		compliteListener = new GlobalGameEventListener<SceneLifeCycleEvent>(onSceneLifeCycleEvent);
    }
    
    /// <summary>
    /// Any scene event of the configured type completes the step, whatever scene it reports.
    /// </summary>
    void onSceneLifeCycleEvent(SceneLifeCycleEvent e)
    {
        if (compliteLifeCycleEventType == e.GetEventType())
        {
            Stop();
        }
    }

    #region ISyncScenarioItem

    public bool IsComplete()
    {
        return complite;
    }

    public void Play()
    {
        Singleton<DebugController>.Instance.LogError("-------------------------------------------------ActualizeSceneScenarioItem.Play()", LogTag.ScenarioItem);
        Singleton<SyncCode>.Instance.StartCoroutine(playCoroutine());
    }
    
    /// <summary>
    /// Unity runs a started coroutine up to its first yield inside StartCoroutine, so the check and
    /// the load request both happen during Play; the trailing yield only ends the coroutine a frame
    /// later.
    /// </summary>
    private IEnumerator playCoroutine()
    {   
        if(Singleton<SceneManager>.Instance.GetCurrentSceneName() != sceneName)
        {
            compliteListener.StartListening();
            Singleton<SceneManager>.Instance.LoadScene(sceneName, sceneContext);
        }
        else
        {
            Stop();
        }

        yield return null;
    }
    
    public void Stop()
    {
        compliteListener.StopListening();
        complite = true;
    }

    public void Pause()
    {
        Singleton<DebugController>.Instance.LogError("Warning! ActualizeSceneScenarioItem don't support Pause() method", LogTag.ScenarioItem);
    }
	
	#endregion

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return false;
	}
	
	#endregion
}
