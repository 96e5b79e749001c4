/*
 * Groups time waiters into one step: Play resumes each one by calling Continue, Stop stops each
 * one, and the step is complete when all waiters are. Pausing is not supported and only logs an
 * error, and an empty array is complete at once.
 */
using Dravonex;

public class SimpleWaiter : ISyncOperation, ISyncScenarioItem
{
    protected TimeWaiter[] waiters;
    
    
    public SimpleWaiter(params TimeWaiter[] waiters)
    {
        this.waiters= waiters;
    }
    
    public void Play()
    {
        for (int i = 0; i < waiters.Length; i++)
        {
            waiters[i].Continue();
        }
    }
    
    public void Stop()
    {
        for (int i = 0; i < waiters.Length; i++)
        {
            waiters[i].Stop();
        }
    }

    public void Pause()
    {
		Singleton<DebugController>.Instance.LogError("--------------------------------->Can't pause TimeWaiter!", LogTag.ScenarioItem);
    }
    
    public bool IsComplete()
	{
		for (int i = 0; i < waiters.Length; i++)
        {
             if(!waiters[i].IsComplete())
            {
                return false;
            }
        }
        
        return true;
	}
}
