public class PressCallbackButton : CallbackButton
{
    void Awake()
    {
		Callback = new Callback(CallbackObject, CallbackMethod);
    }

    void OnPress(bool isPresed)
    {
		Callback.Invoke(isPresed);
    }
}
