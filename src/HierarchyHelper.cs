/*
 * NGUI hierarchy utilities. They switch several objects on or off, shift or rebase widget depths
 * under a root, and collect widgets or components from subtrees. Collection either covers every
 * level or stops at the nearest match down each branch.
 */
using UnityEngine;
using System.Collections.Generic;

public static class HierarchyHelper
{
    #region SetActive

    public static void SetActive(bool state, params MonoBehaviour[] objects)
    {
        foreach (var monoBehaviour in objects)
        {
            monoBehaviour.gameObject.SetActive(state);
        }
    }

    public static void SetActive(bool state, params GameObject[] objects)
    {
        foreach (var gameObject in objects)
        {
            gameObject.SetActive(state);
        }
    }

    #endregion

    #region ControlWidgetsDepth

    public static void ShiftChildrenWidgetsDepth(GameObject root, int deltaDeapth)
    {
        // No includeInactive flag is passed, so inactive children are skipped; the root's own
        // widget is included.
        var widgets = root.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            widget.depth += deltaDeapth;
        }
    }

    public static void SetHundredRelativeChildrenWidgetsDepth(GameObject root, int deltaDeapth)
    {
        var widgets = root.GetComponentsInChildren<UIWidget>();
        // Integer division drops the remainder, so a delta of 250 becomes 200.
        var hundreds = deltaDeapth / 100;
        deltaDeapth = hundreds * 100;
        foreach (var widget in widgets)
        {
            // Each widget keeps its depth within its hundred and takes the new hundreds: depth 537
            // with delta 250 becomes 37 + 200 = 237. The C# remainder keeps the dividend's sign,
            // so depth -7 gives -7 + 200 = 193.
            var hundredRelative = widget.depth % 100;
            widget.depth = hundredRelative + deltaDeapth;
        }
    }

    #endregion

    #region ControlHierarchyWidget

    public static List<GameObject> GetAllChildWidgets(IEnumerable<GameObject> source)
    {
        var retVal = new List<GameObject>();
        foreach (var gameObject in source)
        {
            // The true flag includes inactive children. An object with several widgets is added
            // once per widget, and it is added again if the sources overlap.
            var widgets = gameObject.GetComponentsInChildren<UIWidget>(true);
            foreach (var widget in widgets)
                retVal.Add(widget.gameObject);
        }

        return retVal;
    }

    public static List<GameObject> GetAllChildWidgets(params GameObject[] source)
    {
        var retVal = new List<GameObject>();
        foreach (var gameObject in source)
        {
            var widgets = gameObject.GetComponentsInChildren<UIWidget>(true);
            foreach (var widget in widgets)
                retVal.Add(widget.gameObject);
        }

        return retVal;
    }

    /// <summary>
    /// The generic overloads accept any Component type and return the components themselves rather
    /// than their objects.
    /// </summary>
    public static List<T> GetAllChildWidgets<T>(IEnumerable<GameObject> source) where T : UnityEngine.Component
    {
        var retVal = new List<T>();
        foreach (var gameObject in source)
        {
            var widgets = gameObject.GetComponentsInChildren<T>(true);
            foreach (var widget in widgets)
                retVal.Add(widget);
        }

        return retVal;
    }

    public static List<T> GetAllChildWidgets<T>(params GameObject[] source) where T : UnityEngine.Component
    {
        var retVal = new List<T>();
        foreach (var gameObject in source)
        {
            var widgets = gameObject.GetComponentsInChildren<T>(true);
            foreach (var widget in widgets)
                retVal.Add(widget);
        }

        return retVal;
    }

    #endregion

    #region GetFirstComponentsInChildrens

    public static List<GameObject> GetFirstChildWidgets(IEnumerable<Component> source)
    {
        var retVal = new List<GameObject>();
        foreach (var component in source)
        {
            // Searches for UIRect rather than UIWidget, so any component deriving from UIRect
            // stops the search down its branch.
            var widgets = GetFirstComponentsInChildren<UIRect>(component.gameObject);
            foreach (var widget in widgets)
                retVal.Add(widget.gameObject);
        }

        return retVal;
    }

    public static List<T> GetFirstComponentsInChildren<T>(GameObject gameObject) where T : MonoBehaviour
    {
        var retVal = new List<T>();
        GetFirstComponentsInChildrenInternal<T>(gameObject, retVal);
        return retVal;
    }

    private static void GetFirstComponentsInChildrenInternal<T>(GameObject gameObject, List<T> components) where T : MonoBehaviour
    {
        // Depth-first search. A match on this object is collected and its subtree is not searched,
        // so nested matches below it are left out. If the root itself matches, the result holds
        // only the root's component.
        var component = gameObject.GetComponent<T>();
        if (component != null)
        {
            components.Add(component);
            return;
        }

        foreach (Transform child in gameObject.transform)
            GetFirstComponentsInChildrenInternal(child.gameObject, components);
    }

    #endregion
}
