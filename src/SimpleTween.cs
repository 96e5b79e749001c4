/*
 * Wraps a fixed set of tween objects as one step that plays, stops and pauses them together and is
 * complete only when all of them are. The constructor pauses every tween, so nothing moves until
 * Play is called.
 */
using Dravonex;

public class SimpleTween : ISyncOperation, ISyncScenarioInterruptable
{
    protected TweenObject[] tweens;
    protected bool isInterruptable;
    
    
    /// <summary>
    /// Without the flag, the step defaults to interruptible.
    /// </summary>
    public SimpleTween(params TweenObject[] tweens)
    : this(true, tweens)
    {    
    }
    
    public SimpleTween(bool isInterruptable, params TweenObject[] tweens)
    {
        this.tweens = tweens;
        this.isInterruptable = isInterruptable;
        Pause();
    }
    
    public bool IsCanBeInterrupted()
    {   
        return isInterruptable;
    }

    public void Play()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Play();
        }
    }
    
    public void Stop()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Stop();
        }
    }

    public void Pause()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Pause();
        }
    }
    
    /// <summary>
    /// An empty tween array makes the step complete at once.
    /// </summary>
    public bool IsComplete()
	{
		for (int i = 0; i < tweens.Length; i++)
        {
             if(!tweens[i].IsComplete())
            {
                return false;
            }
        }
        
        return true;
	}
}
