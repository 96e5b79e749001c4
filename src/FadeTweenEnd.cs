/// <summary>
/// TweenEnd event whose constructor accepts only an AlphaTween.
/// </summary>
public class FadeTweenEnd : TweenEnd
{
    public FadeTweenEnd(AlphaTween fadeTween) : base(fadeTween) { }
}
