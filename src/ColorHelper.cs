/*
 * Sets the alpha of NGUI widgets and keeps their red, green and blue values. Overloads take
 * widgets directly, or take objects and look up the UIWidget on each one. Objects without a widget
 * are logged and skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorHelper
{
    public static void SetAlpha(float value, params UIWidget[] widgets)
    {
        // This overload has no lookup and no null check, so each array element must be a live
        // widget.
        foreach (var widget in widgets)
            widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, value);
    }

    public static void SetAlpha(float value, params MonoBehaviour[] objects)
    {
        foreach (var monoBehaviour in objects)
        {
            // GetComponent looks only at this object and not its children, so a widget on a child
            // counts as missing.
            UIWidget widget = monoBehaviour.gameObject.GetComponent<UIWidget>();
            if (null == widget)
            {
                DebugController.Instance.LogError("Error! ColorHelper.SetAlpha() - incorrect argument");
                // Continuing rather than returning means one bad entry does not stop the remaining
                // objects from being updated.
                continue;
            }
            widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, value);
        }
    }

    public static void SetAlpha(float value, params GameObject[] objects)
    {
        foreach (var gameObject in objects)
        {
            UIWidget widget = gameObject.GetComponent<UIWidget>();
            if (null == widget)
            {
                DebugController.Instance.LogError("Error! ColorHelper.SetAlpha() - incorrect argument");
                continue;
            }
            widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, value);
        }
    }

    /// <summary>
    /// Same as the GameObject overload but takes a List, which cannot bind to the params array.
    /// </summary>
    public static void SetAlpha(float value, List<GameObject> objects)
    {
        foreach (var gameObject in objects)
        {
            UIWidget widget = gameObject.GetComponent<UIWidget>();
            if (null == widget)
            {
                DebugController.Instance.LogError("Error! ColorHelper.SetAlpha() - incorrect argument");
                continue;
            }
            widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, value);
        }
    }
}
