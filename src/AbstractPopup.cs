/*
 * Base for popup windows. Init takes the type from a PopupDeclaration and passes it to the close
 * button when one is set, and Show and Hide toggle the panel's GameObject. Subclasses supply
 * anchor refresh and animated show and hide as coroutines.
 */
using UnityEngine;

public abstract class AbstractPopup : MonoBehaviour
{
    public string Type;
    public UIPanel PopupPanel;
    public PopupCloseButton CloseButton;
    public float DialogWidthScale = 1;
    public float DialogHeightScale = 1;

    public virtual void Init(PopupDeclaration popupDeclaration)
    {
        Type = popupDeclaration.PopupType;
        if (null != CloseButton)
        {
            CloseButton.SetPopupType(Type);
        }
    }

    public virtual void Show()
    {
        PopupPanel.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        PopupPanel.gameObject.SetActive(false);
    }

    public abstract void RefreshAnchors();
    public abstract Coroutine ShowWithAnimation();
    public abstract Coroutine HideWithAnimation();
}
