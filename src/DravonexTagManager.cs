/*
 * Finds tag components by type and fades the widgets under every scene object that carries a given
 * tag.
 */
using Dravonex;
using UnityEngine;

public class DravonexTagManager
{
    public static T[] GetObjectsWithTag<T>(GameObject parent = null) where T : DravonexTag
    {
        // With a parent, searches the parent and its children; otherwise searches all active
        // objects in loaded scenes.
        if (parent != null)
            return parent.GetComponentsInChildren<T>();
        else
            return MonoBehaviour.FindObjectsOfType<T>();
    }

    public static Coroutine ChangeVisibilityForObjectsWithTag<T>(bool show, float deltaTime) where T : DravonexTag
    {
        return Singleton<SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.Fade(HierarchyHelper.GetFirstChildWidgets(GetObjectsWithTag<T>()), show ? 1 : 0, deltaTime, EaseType.Linear));
    }
}
