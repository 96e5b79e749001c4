/*
 * Content behind a popup: subclasses fill it from a context object and run coroutine steps around
 * showing and closing.
 */
using UnityEngine;
using System.Collections;

public abstract class PopupImplementation : MonoBehaviour
{
    public abstract void UpdateData(object context);

    public abstract IEnumerator OnBeforeShow();

    public abstract IEnumerator OnBeforeClose();

    public abstract IEnumerator OnAfterClose();
}
