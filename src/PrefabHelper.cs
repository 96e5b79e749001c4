/*
 * Creates interface objects from prefabs and hangs them under a parent. Every instantiation path
 * ends in AppendTo, which reparents the copy, gives it the parent's layer through LayerHelper, and
 * resets its local scale to one and its local position to zero. LoadPrefab first loads the prefab
 * by resource path and then takes the GameObject path.
 */
using UnityEngine;

public class PrefabHelper : Singleton<PrefabHelper>
{
    protected PrefabHelper()
    {
    }

    protected override void Init(GameObject root)
    {
    }

    public static T LoadPrefab<T>(string prefabPath, GameObject parent) where T : Component
    {
        return PrefabHelper.Instantiate<T>((GameObject)Resources.Load(prefabPath), parent);
    }

    public static T Instantiate<T>(GameObject prefab, GameObject parent) where T : Component
    {
        GameObject obj = (GameObject)Object.Instantiate(prefab);
        PrefabHelper.AppendTo(parent, obj);
        return obj.GetComponent<T>();
    }

    public static T Instantiate<T>(Component prefab, GameObject parent) where T : Component
    {
        T t = (T)Object.Instantiate(prefab);
        PrefabHelper.AppendTo(parent, t.gameObject);
        return t;
    }

    public static GameObject Instantiate(GameObject prefab, GameObject parent)
    {
        GameObject instance = (GameObject)Object.Instantiate(prefab);
        PrefabHelper.AppendTo(parent, instance);
        return instance;
    }

    public static void AppendTo(GameObject parent, GameObject obj)
    {
        obj.transform.parent = parent.transform;
        LayerHelper.SetLayer(obj.transform, parent.layer);
        // Local values are reset after reparenting because setting transform.parent keeps the
        // world placement, which would leave odd local values under the new parent.
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        obj.transform.localPosition = new Vector3(0f, 0f, 0f);
    }
}
