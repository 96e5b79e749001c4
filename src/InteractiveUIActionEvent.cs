/// <summary>
/// Global event raised when an interactive object is acted on, carrying the object's id and the
/// action type, such as CLICK from InteractiveUIObject.OnClick.
/// </summary>
public class InteractiveUIActionEvent : GlobalGameEvent
{
    private InteractiveUIActionEventType actionType;
    private string objectId;

    public InteractiveUIActionEvent (string objectId, InteractiveUIActionEventType actionType)
    {
        this.actionType = actionType;
        this.objectId = objectId;
    }

    public InteractiveUIActionEventType GetActionType()
    {
        return actionType;
    }

    public string GetObjectId()
    {
        return objectId;
    }
}
