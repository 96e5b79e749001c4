/*
 * Named Unity layer numbers, plus extensions that set a layer on an object and on every
 * descendant. The Layer overloads cast to int and pass on to the recursive int versions.
 */
using UnityEngine;

public static class LayerHelper
{
    public enum Layer
    {
        Default = 0,
        TransparentFX = 1,
        IgnoreRaycast = 2,
        Water = 4,
        FogOfWarPlane = 8,
        AbilityCells = 9,
        Overlie = 10,
        HexNet = 11,
        Characters = 12,
        Bg = 13,
        RenderedTexture = 14,
        Loading = 15,
        Debug = 16,
        Popup = 17,
        FogOfWar = 19,
        UI = 19,
        Perspective0 = 20,
        Perspective1 = 21,
        Perspective2 = 22,
        Perspective3 = 23,
    }

    public static void SetLayer(this Transform trans, Layer layer)
    {
        trans.SetLayer((int)layer);
    }

    static private void SetLayer(this GameObject gameObject, Layer layer)
    {
        gameObject.SetLayer((int)layer);
    }

    public static void SetLayer(this Transform trans, int layer)
    {
        trans.gameObject.layer = layer;

        // The recursion reaches each descendant once through each level's Transform enumerator,
        // making one call per object in the hierarchy.
        foreach (Transform transform in trans)
        {
            transform.SetLayer(layer);
        }
    }

    static private void SetLayer(this GameObject gameObject, int layer)
    {
        gameObject.layer = layer;

        foreach (Transform transform in gameObject.transform)
        {
            transform.gameObject.SetLayer(layer);
        }
    }
}
