/// <summary>
/// Global game event reporting a stage in a popup's life cycle, carrying the popup type and which
/// stage it is.
/// </summary>
public class PopupLifeCycleEvent : GlobalGameEvent
{
    private string popupType;
    private PopupLifeCycleEventType eventType;

    public PopupLifeCycleEvent(string popupType, PopupLifeCycleEventType eventType)
    {
        this.popupType = popupType;
        this.eventType = eventType;
    }

    public string GetPopupType()
    {
        return popupType;
    }

    public PopupLifeCycleEventType GetEventType()
    {
        return eventType;
    }
}
