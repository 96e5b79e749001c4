/*
 * Holds a set of sync operations and a flag saying whether they may be interrupted; Play and Stop
 * are empty hooks for subclasses, and CanBeInterrupted reports the flag.
 */
using Dravonex;

public class SyncScenarioItem
{
    protected ISyncOperation[] operations;
    protected bool isInterruptable;

    /// <summary>
    /// Without the flag, the item is interruptable by default.
    /// </summary>
    public SyncScenarioItem(params ISyncOperation[] operations)
    {
        this.operations = operations;
        isInterruptable = true;
    }
    public SyncScenarioItem(bool isInterruptable, params ISyncOperation[] operations)
    {
        this.operations = operations;
        this.isInterruptable = isInterruptable;
    }
    
    public virtual bool CanBeInterrupted()
    {
        return isInterruptable;
    }

    public virtual void Play()
    {
    }

    public virtual void Stop()
    {
    }

    public ISyncOperation[] Operations
    {
        get { return operations; }
        private set { operations = value; }
    }
}
