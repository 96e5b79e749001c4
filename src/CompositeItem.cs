/*
 * Groups scenario items so they are played, stopped and paused together, and counts as complete
 * only when every child is complete. Null entries are dropped when the list is copied, so the
 * loops below need no null checks.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;

public class CompositeItem : ISyncOperation, ISyncScenarioItem
{
    protected List<ISyncScenarioItem> items;

    
    public CompositeItem(IList<ISyncScenarioItem> items)
    {
        this.items = new List<ISyncScenarioItem>();
        for(int i = 0; i < items.Count; ++i)
        {
            if(items[i] != null)
            {
                this.items.Add(items[i]);
            } 
        }
    }
    
	/// <summary>
	/// The cast selects the list constructor, so the params form also filters out nulls.
	/// </summary>
	public CompositeItem(params ISyncScenarioItem[] items) : this((IList<ISyncScenarioItem>)items)
	{
	}
    
    #region ISyncScenarioItem
    
    public virtual void Play()
    {
        for(int i = 0; i < items.Count; ++i)
        {
            items[i].Play();
        }
    }

    public virtual void Stop()
    {
        for(int i = 0; i < items.Count; ++i)
        {
            items[i].Stop();
        }
    }

    public virtual void Pause()
    {
        for(int i = 0; i < items.Count; ++i)
        {
            items[i].Pause();
        }
    }
    
	/// <summary>
	/// With no children the loop does nothing and the group is complete at once.
	/// </summary>
	public virtual bool IsComplete()
	{
        for(int i = 0; i < items.Count; ++i)
        {
             if(!items[i].IsComplete())
            {
                return false;
            }
        }
        
        return true;
    }

    #endregion
}
