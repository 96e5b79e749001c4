/*
 * A checkable button that colours its StateWidgets with ActiveColor or InactiveColor and reports
 * the checked state to a callback on each click.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorStateCallbackButton : CallbackButton
{
    public List<UIWidget> StateWidgets;
    public Color ActiveColor;
    public Color InactiveColor;
    public bool ToggleOnClick;

    protected bool Checked;

    void Awake()
    {
        // Widgets start unchecked, in InactiveColor.
        SetChecked(false);
    }

    protected virtual void OnClick()
    {
        if (ToggleOnClick)
        {
            SetChecked(!Checked);
        }
        if (CallbackObject != null && CallbackMethod != null)
        {
            // Built on each click so the callback gets the current Checked; without ToggleOnClick
            // it gets the unchanged state.
            new Callback(CallbackObject.gameObject, CallbackMethod, Checked).Invoke();
        }
    }

    public void SetChecked(bool state)
    {
        Checked = state;
        foreach (UIWidget widget in StateWidgets)
        {
            widget.color = state ? ActiveColor : InactiveColor;
            widget.Invalidate(false);
        }
    }

    public bool IsChecked()
    {
        return Checked;
    }
}
