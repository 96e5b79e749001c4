/*
 * One-shot scenario step that sets the text of an NGUI UILabel, found by id through the
 * interactive UI manager. All its work happens in Play, and it is complete from then on; Stop and
 * Pause only log that they are unsupported.
 */
using UnityEngine;
using Dravonex;

public class SetUILabelTextScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
    string objectId;
    string text;
    bool complete;
    
    public SetUILabelTextScenarioItem(object interactiveObjectId, string text)
    {
        // The id may be any object; its ToString value is the lookup key, and a null id throws
        // here.
        this.objectId = interactiveObjectId.ToString();
        this.text = text;
        complete = false;
    }

    #region ISyncScenarioItem

    public void Play()
    {
        // Completion is set before the lookups, so a missing object or label only logs an error
        // and the sequence still moves on.
        complete = true;
        GameObject go = Singleton<InteractiveUIManager>.Instance.GetGameObjectById(objectId);
        if(null == go)
        {
            Singleton<DebugController>.Instance.LogError("Error! SetUILabelTextScenarioItem.Play() : not found object with id = " + objectId, LogTag.ScenarioItem);
            return;
        }
        
        UILabel label = go.GetComponent<UILabel>();
        if(null == label)
        {
            Singleton<DebugController>.Instance.LogError("Error! SetUILabelTextScenarioItem.Play() : object with id = " + objectId + " don't have UILabel script", LogTag.ScenarioItem);
            return;
        }
        
        label.text = text;
    }

    public bool IsComplete()
    {
        return complete;
    }

    public void Stop()
    {
        Singleton<DebugController>.Instance.LogError("SetUILabelTextScenarioItem.Stop() - not supported", LogTag.ScenarioItem);
    }
    
    public void Pause()
    {
        Singleton<DebugController>.Instance.LogError("SetUILabelTextScenarioItem.Pause() - not supported", LogTag.ScenarioItem);
    }
	
	#endregion  
    #region ISyncScenarioInterruptable
	
	public bool IsCanBeInterrupted()
	{
		return false;
	}
	
	#endregion
}
