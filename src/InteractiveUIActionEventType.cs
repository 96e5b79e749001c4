/// <summary>
/// Actions on an interactive UI object that are raised as events.
/// </summary>
public enum InteractiveUIActionEventType
{
	CLICK,
}
