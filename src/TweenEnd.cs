/// <summary>
/// Global game event that carries the TweenObject it was built with, for its listeners.
/// </summary>
public class TweenEnd : GlobalGameEvent
{
    private TweenObject _TweenObject;

    public TweenEnd(TweenObject tweenObject)
    {
        _TweenObject = tweenObject;
    }
    
    public TweenObject TweenObject
    {
        get { return _TweenObject; }
    }
}
