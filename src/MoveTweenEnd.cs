/// <summary>
/// TweenEnd event whose constructor accepts only a MoveTween.
/// </summary>
public class MoveTweenEnd : TweenEnd
{
    public MoveTweenEnd(MoveTween moveTween) : base(moveTween) { }
}
