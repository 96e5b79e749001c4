/*
 * Scenario step that waits until a popup of the given type is no longer active. Play starts a
 * coroutine on the SyncCode singleton that asks the popup manager each frame. Once the popup is
 * gone, it calls Stop, which sets the completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class PopupCloseRequirementScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    string popupType;
    bool complite;
    
    public PopupCloseRequirementScenarioItem(string popupType)
    {
        complite = false;
        this.popupType = popupType;
    }

    #region ISyncScenarioItem

    public bool IsComplete()
    {
        return complite;
    }

    public void Play()
    {
        Singleton<DebugController>.Instance.Log("-------------------------------------------------PopupCloseRequirementScenarioItem.Play()", LogTag.ScenarioItem);
        Singleton<SyncCode>.Instance.StartCoroutine(playCoroutine());
    }
    
    IEnumerator playCoroutine()
    {   
        while(true)
        {
            // The first check runs during Play, so a popup that is not open at that moment
            // completes the step immediately, even if it would appear later.
            if(!PrefabSingleton<PopupManager, PopupManager.PopupManagerPrefabPath>.Instance.IsPopupActive(popupType))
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
		Singleton<DebugController>.Instance.LogError("PopupCloseRequirementScenarioItem.Pause() - not supported", LogTag.ScenarioItem);
	}
	
	#endregion  

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return false;
	}
	
	#endregion
}
