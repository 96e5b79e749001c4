/*
 * Follows the same flow as the foreground variant but shows the scene through the external scenes
 * manager. Play completes at once when the scene is already active; otherwise it listens for
 * lifecycle events and requests the scene, and the first event of the chosen type from that scene
 * calls Stop.
 * Completion is a flag set only by Stop, and the listener is detached there too.
 */
using UnityEngine;
using Dravonex;

class ActualizeExternalSceneScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    string externalSceneName;
    object externalSceneContext;
    ExternalSceneLifeCycleEventType compliteLifeCycleEventType;
    
    readonly IGameEventListener compliteListener;
    bool complite;
    
    public ActualizeExternalSceneScenarioItem(string externalSceneName, object externalSceneContext, ExternalSceneLifeCycleEventType compliteLifeCycleEventType)
    {
        complite = false;
        this.externalSceneName = externalSceneName;
        this.externalSceneContext = externalSceneContext;
        this.compliteLifeCycleEventType = compliteLifeCycleEventType;
        compliteListener = new GlobalGameEventListener<ExternalSceneLifeCycleEvent>(onExternalSceneLifeCycleEvent);
    }
    
    void onExternalSceneLifeCycleEvent(ExternalSceneLifeCycleEvent e)
    {
        // Only the requested scene reaching this event type finishes the step.
        if (compliteLifeCycleEventType == e.GetEventType() && externalSceneName == e.GetScene())
        {
            Singleton<DebugController>.Instance.LogError("ActualizeExternalSceneScenarioItem.onExternalSceneLifeCycleEvent(sceneName = " + e.GetScene() + ", completeEventType = " + e.GetEventType() + ")",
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
        Singleton<DebugController>.Instance.LogError("-------------------------------------------------ActualizeExternalSceneScenarioItem.Play(externalSceneName = "
            + externalSceneName + ", compliteLifeCycleEventType = " + compliteLifeCycleEventType + ")", LogTag.ScenarioItem);
        if (!Singleton<ExternalScenesManager>.Instance.IsActive(externalSceneName))
        {
            // This must come before ShowScene so that an event fired during that call reaches this
            // item.
            compliteListener.StartListening();
            Singleton<ExternalScenesManager>.Instance.ShowScene(externalSceneName, externalSceneContext);
        }
        else
        {
            Stop();
        }
    }

    /// <summary>
    /// Stop both detaches the listener and marks the step complete, so it is also the way
    /// completion is signalled.
    /// </summary>
    public void Stop()
    {
        complite = true;
        compliteListener.StopListening();
    }
    
    public void Pause()
    {
        Singleton<DebugController>.Instance.LogError("Warning! ActualizeExternalSceneScenarioItem don't support Pause() method", LogTag.ScenarioItem);
    }
	
	#endregion

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return false;
	}
	
	#endregion
}
