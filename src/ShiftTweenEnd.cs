/// <summary>
/// TweenEnd event whose constructor accepts only a ShiftTween.
/// </summary>
public class ShiftTweenEnd : TweenEnd
{
    public ShiftTweenEnd(ShiftTween shiftTween) : base(shiftTween) { }
}
