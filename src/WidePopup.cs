/*
 * Popup without animation or anchor handling; showing and hiding only activate or deactivate its
 * panel inside a coroutine that then yields one frame.
 */
using System.Collections;
using Dravonex;
using UnityEngine;

public class WidePopup : AbstractPopup
{
    public override void RefreshAnchors()
    {
    }

  public override Coroutine ShowWithAnimation()
    {
      return Singleton<SyncCode>.Instance.StartCoroutine(this.ShowHideCoroutine(true));
    }

    public override Coroutine HideWithAnimation()
    {
      return Singleton<SyncCode>.Instance.StartCoroutine(this.ShowHideCoroutine(false));
    }

    private IEnumerator ShowHideCoroutine(bool show)
    {
        this.PopupPanel.gameObject.SetActive(show);
        yield return null;
    }
}
