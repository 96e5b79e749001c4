/// <summary>
/// Forwards each press and release to the named callback as a bool.
/// </summary>
public class PressCallbackButton : CallbackButton
{
    void Awake()
    {
		Callback = new Callback(CallbackObject, CallbackMethod);
    }

    void OnPress(bool isPressed)
    {
		Callback.Invoke(isPressed);
    }
}
