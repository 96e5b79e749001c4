/*
 * Scenario step that brings a named external scene to the foreground and finishes when a chosen
 * lifecycle event arrives. Play either finishes at once, if the scene is already active, or starts
 * a global event listener and asks the scene manager to show the scene. The listener's callback
 * then calls Stop, which sets the completion flag and stops listening. The step has no pause
 * support and always refuses interruption.
 */
using UnityEngine;
using Dravonex;

public class ActualizeExternalSceneOnForegroundScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    string externalSceneName;
    object externalSceneContext;
    ExternalSceneLifeCycleEventType compliteLifeCycleEventType;
    
    readonly IGameEventListener compliteListener;
    bool complite;
    
    public ActualizeExternalSceneOnForegroundScenarioItem(string externalSceneName, object externalSceneContext, ExternalSceneLifeCycleEventType compliteLifeCycleEventType)
    {
        complite = false;
        this.externalSceneName = externalSceneName;
        this.externalSceneContext = externalSceneContext;
        this.compliteLifeCycleEventType = compliteLifeCycleEventType;
        compliteListener = new GlobalGameEventListener<ExternalSceneLifeCycleEvent>(onExternalSceneLifeCycleEvent);
    }
    
    /// <summary>
    /// Only the chosen event type from the requested scene completes the step.
    /// </summary>
    void onExternalSceneLifeCycleEvent(ExternalSceneLifeCycleEvent e)
    {
        if (compliteLifeCycleEventType == e.GetEventType() && externalSceneName == e.GetScene())
        {
            Singleton<DebugController>.Instance.Log("ActualizeExternalSceneOnForegroundScenarioItem.onExternalSceneLifeCycleEvent(sceneName = " + e.GetScene() + ", completeEventType = " + e.GetEventType() + ")",
                LogTag.ScenarioItem);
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
        Singleton<DebugController>.Instance.Log("-------------------------------------------------ActualizeExternalSceneOnForegroundScenarioItem.Play(externalSceneName = " + externalSceneName + ", compliteLifeCycleEventType = " 
            + compliteLifeCycleEventType + ") : ExternalScenesManager.Instance.IsActive(externalSceneName) = " + Singleton<ExternalScenesManager>.Instance.IsActive(externalSceneName), LogTag.ScenarioItem);
        if (Singleton<ExternalScenesManager>.Instance.IsActive(externalSceneName))
        {
            // The scene is already active, so no event will be awaited and the step completes
            // immediately.
            Stop();
        }
        else
        {
            // Listening starts before the show request so that an event raised during that call is
            // not missed.
            compliteListener.StartListening();
            Singleton<SceneManager>.Instance.ShowExternalSceneOnForeground(externalSceneName, externalSceneContext);
        }
    }

    public void Stop()
    {
        complite = true;
        compliteListener.StopListening();
    }
    
    public void Pause()
    {
        Singleton<DebugController>.Instance.LogError("Warning! ActualizeExternalSceneOnForegroundScenarioItem don't support Pause() method", LogTag.ScenarioItem);
    }
	
	#endregion

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return false;
	}
	
	#endregion
}
