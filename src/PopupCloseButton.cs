/*
 * Clickable area that gets a TapableWidget on Awake and, when clicked, asks PopupManager to close
 * the popup type set through SetPopupType.
 */
using UnityEngine;

public class PopupCloseButton : MonoBehaviour
{
    string PopupType;

    void Awake()
    {
        this.gameObject.AddComponent<TapableWidget>();
    }

    void OnClick()
    {
        PopupManager.Instance.ClosePopup(this.PopupType);
    }

    public void SetPopupType(string name)
    {
        this.PopupType = name;
    }

    public string GetPopupType()
    {
        return this.PopupType;
    }
}
