/*
 * Unity scene helpers for creating child objects and for loading prefabs from Resources through a
 * static cache keyed by path. They also attach prefab instances under a parent, destroy children
 * and test raycast hits against NGUI panels. AppendPrefab depends on CachePrefab filling the cache
 * before it indexes it.
 */
using System.Collections.Generic;
using UnityEngine;

public static class DravonexHelper
{
    public enum CacheResult
    {
        Cached,
        Uncached,
        PrefabMissing
    }

    /// <summary>
    /// Shared for the whole run, so each cached prefab is loaded from Resources once. Entries stay
    /// until UncachePrefab or ClearPrefabCache removes them.
    /// </summary>
    static private Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();

    public static T AppendObject<T>(this Transform trans, string name) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        // Scale and position are set after parenting, which places the object at unit local scale
        // on the parent's origin whatever the parent's transform is.
        go.transform.parent = trans;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        go.transform.localPosition = Vector3.zero;
        go.layer = trans.gameObject.layer;
        return go.AddComponent<T>();
    }

    public static CacheResult CachePrefab(string pathToPrefab)
    {
        var result = CacheResult.PrefabMissing;

        if (prefabCache.ContainsKey(pathToPrefab) == false)
        {
            // A failed load is not stored, so a later call tries Resources.Load again and again
            // reports PrefabMissing.
            var loadedPrefab = (GameObject)Resources.Load(pathToPrefab);

            if (loadedPrefab != null)
            {
                prefabCache.Add(pathToPrefab, loadedPrefab);
                result = CacheResult.Cached;
            }
        }
        else
        {
            result = CacheResult.Cached;
        }

        return result;
    }

    /// <summary>
    /// Remove prefab from cache
    /// <param name="pathToPrefab">Path to prefab it will be removed</param>
    /// </summary>
    /// <returns>Status of operation</returns>
    public static CacheResult UncachePrefab(string pathToPrefab)
    {
        var result = CacheResult.PrefabMissing;

        if (prefabCache.ContainsKey(pathToPrefab))
        {
            prefabCache.Remove(pathToPrefab);
            result = CacheResult.Uncached;
        }

        return result;
    }

    /// <summary>
    /// Clear cached prefab list
    /// </summary>
    public static void ClearPrefabCache()
    {
        prefabCache.Clear();
    }

    public static T AppendPrefab<T>(this Transform trans, string pathToPrefab) where T : MonoBehaviour
    {
        const string PrefabMissingError = "Requested prefab missing at path: ";
        const string PrefabTypeError = "Requested prefab has a type different from expected!";
        T retVal = null;

        var cacheResult = CachePrefab(pathToPrefab);

        if (cacheResult == CacheResult.PrefabMissing)
        {
            DebugController.Instance.LogError(PrefabMissingError + pathToPrefab);
            return retVal;
        }

        // The index cannot miss, because CachePrefab returns Cached only when the key is present.
        var go = (GameObject) Object.Instantiate(prefabCache[pathToPrefab]);
        retVal = go.GetComponent<T>();
        
        // Only the instance's root is checked, so a matching component on a child does not count.
        // A mismatched instance is destroyed so it does not stay in the scene.
        if (retVal == null)
        {
            DebugController.Instance.LogError(PrefabTypeError);
            Object.Destroy(go);
        }
        else
        {
            retVal.transform.parent = trans;
            retVal.transform.localScale = new Vector3(1f, 1f, 1f);
            retVal.transform.localPosition = Vector3.zero;
            // The LayerHelper extension gives the instance and all its descendants the parent's
            // layer.
            retVal.transform.SetLayer(trans.gameObject.layer);
        }

        return retVal;
    }

    public static void DestroyChildren(this Transform transform)
    {
        // Children are collected first so that Destroy is not called while the transform's child
        // list is being enumerated.
        var children = new List<GameObject>();
        foreach (Transform childTransform in transform)
            children.Add(childTransform.gameObject);

        for (var i = 0; i < children.Count; i++)
            Object.Destroy(children[i]);
    }

    public static List<GameObject> GetGameObjects<T>(List<T> monoBehaviours) where T : MonoBehaviour
    {
        var gameObjects = new List<GameObject>();
        foreach (var monoBehaviour in monoBehaviours)
            gameObjects.Add(monoBehaviour.gameObject);

        return gameObjects;
    }

    public static bool IsVisible(RaycastHit hit)
    {
        // A hit with no NGUI panel above it counts as visible; otherwise the panel decides from
        // the hit point.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(hit.collider.gameObject);
        if (panel == null || panel.IsVisible(hit.point))
        {
            return true;
        }
        return false;
    }
}
