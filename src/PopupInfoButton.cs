/*
 * On click, raises a global PopupInfoEvent carrying the name set through SetPopupName, which is
 * null until it is set.
 */
using UnityEngine;

public class PopupInfoButton : MonoBehaviour
{
    string PopupName = null;

    void OnClick()
    {
        GlobalEventManager.Instance.Raise(new PopupInfoEvent(this.PopupName));
    }

    public void SetPopupName(string name)
    {
        this.PopupName = name;
    }

    public string GetPopupName()
    {
        return this.PopupName;
    }
}
