/*
 * Scenario step that completes after a fixed number of seconds. Play clears the completion flag
 * and starts a timer coroutine on the SyncCode singleton. Stop sets the flag at once without
 * waiting for the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class TimeWaiterScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    bool complete;
    bool isInterruptable;
    float timeout;
    IEnumerator timer;

    
    public TimeWaiterScenarioItem(float timeout) 
        :this(timeout, true)
    {
    }
    
    public TimeWaiterScenarioItem(float timeout, bool isInterruptable)
    {
        complete = false;
        this.timeout = timeout;
        this.isInterruptable = isInterruptable;
    }

    #region ISyncScenarioItem

    public bool IsComplete()
    {
        return complete;
    }

    public void Play()
    {
        complete = false;
        // A timer left from an earlier Play would complete this run early.
        if (timer != null)
        {
            Singleton<SyncCode>.Instance.StopCoroutine(timer);
        }
        timer = timerCoroutine();
        Singleton<SyncCode>.Instance.StartCoroutine(timer);
    }

    public void Stop()
    {        
        complete = true;
    }
    
    public void Pause()
    {
        Singleton<DebugController>.Instance.LogError("Error! TimeWaiterScenarioItem.Pause() is not supported", LogTag.ScenarioItem);
    }   

	#endregion

    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return isInterruptable;
	}
	
	#endregion
	
    IEnumerator timerCoroutine()
    {
        // WaitForSeconds counts scaled game time, so with timeout 2 the flag becomes true about
        // two seconds after Play while the time scale is 1.
        yield return new WaitForSeconds(timeout);
        complete = true;
    }
}
