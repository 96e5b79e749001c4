/// <summary>
/// Easing callback that turns the current time and duration into an eased value from startValue
/// toward endValue.
/// </summary>
public delegate float EaseFunction(float curTime, float startValue, float endValue, float duration);
