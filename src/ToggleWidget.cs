using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The widget that display the state of the toggle button and his decors.
/// </summary>
[System.Serializable]
public class ToggleColorWidgetSet
{
    /// <summary>
    /// List of decor widgets that appear when toggle is pressed.
    /// </summary>
    public List<UIWidget> Widgets;

    /// <summary>
    /// Color of decor basket when toggle is enable.
    /// </summary>
    public Color DecorsColorEnable;

    /// <summary>
    /// Color of decor basket when toggle is disable.
    /// </summary>
    public Color DecorsColorDisable;

    /// <summary>
    /// Set state of toggle.
    /// </summary>
    /// <param name="state"></param>
    public void SetToggle(bool state)
    {
        if (null == Widgets)
            return;

        foreach (UIWidget widget in Widgets)
        {
            if (null != widget)
            {
                widget.color = state ? DecorsColorEnable : DecorsColorDisable;
            }
        }
    }
}


/// <summary>
/// The widget that display the state of the toggle button and his decors.
/// </summary>
public class ToggleWidget : DravonexWidget
{
    public List<ToggleColorWidgetSet> ColorWidgetSets;
    public ToggleInitializeStateType InitializeState = ToggleInitializeStateType.DISABLE;

    private void Awake()
    {
        SetToggle(ToggleInitializeStateType.ENABLE == InitializeState);
    }

    public void SetToggle(bool state)
    {
        foreach (ToggleColorWidgetSet colorWidgetSet in ColorWidgetSets)
        {
            if (null != colorWidgetSet)
            {
                colorWidgetSet.SetToggle(state);
            }
        }
    }
}
