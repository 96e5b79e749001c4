/// <summary>
/// Moments after a popup has been shown or closed.
/// </summary>
public enum PopupLifeCycleEventType
{
	AFTER_SHOW,
	AFTER_CLOSE,
}
