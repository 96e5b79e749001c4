/// <summary>
/// Invokes the named callback with no arguments on each click.
/// </summary>
public class SimpleCallbackButton : CallbackButton
{
    void Awake()
    {
        Callback = new Callback(CallbackObject, CallbackMethod);
    }

    void OnClick()
    {
        Callback.Invoke();
    }
}
