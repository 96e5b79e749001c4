/// <summary>
/// TweenEnd event whose constructor accepts only a ScaleTween.
/// </summary>
public class ScaleTweenEnd : TweenEnd
{
    public ScaleTweenEnd(ScaleTween scaleTween) : base(scaleTween) { }
}
