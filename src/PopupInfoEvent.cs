/// <summary>
/// Global game event carrying the name of a dialog.
/// </summary>
public class PopupInfoEvent : GlobalGameEvent
{
    private string DialogName;

    public PopupInfoEvent(string dialogName)
    {
        this.DialogName = dialogName;
    }

    public string GetDialogName()
    {
        return DialogName;
    }
}
