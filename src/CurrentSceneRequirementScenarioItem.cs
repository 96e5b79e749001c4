/*
 * Scenario step that waits until a named scene becomes the current one. Play starts a polling
 * coroutine on the SyncCode singleton. Each frame it compares the scene manager's current scene
 * name and, on the first match, calls Stop, which sets the completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class CurrentSceneRequirementScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    string sceneName;
    bool complite;
    
    public CurrentSceneRequirementScenarioItem(string sceneName)
    {
        complite = false;
        this.sceneName = sceneName;
    }

    #region ISyncScenarioItem

    public bool IsComplete()
    {
        return complite;
    }

    public void Play()
    {
        Singleton<DebugController>.Instance.LogError("-------------------------------------------------CurrentSceneRequirementScenarioItem.Play()", LogTag.ScenarioItem);
        Singleton<SyncCode>.Instance.StartCoroutine(playCoroutine());
    }
    
    IEnumerator playCoroutine()
    {   
        // The first check runs inside StartCoroutine before any yield, so if the scene is already
        // current the step completes during Play.
        while(true)
        {
            if(Singleton<SceneManager>.Instance.GetCurrentSceneName() == sceneName)
            {
                Stop();
                break;
            }

            yield return null;
        }
    }
    
    public void Stop()
    {        
        complite = true;
    }
    
	public void Pause()
	{
		Singleton<DebugController>.Instance.LogError("CurrentSceneRequirementScenarioItem.Pause() - not supported", LogTag.ScenarioItem);
	}
	
	#endregion  

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return false;
	}
	
	#endregion
}
