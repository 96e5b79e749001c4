/*
 * Fetches components of an interface or class type from game objects and logs the objects that
 * lack one.
 */
using System.Collections.Generic;
using UnityEngine;

public class InterfaceUtils
{
    public static List<T> GetInterfaces<T>(List<GameObject> objects) where T : class
    {
        var retVal = new List<T>();
        foreach (var obj in objects)
        {
            // The Type overload accepts T, which is constrained only to class, and the as cast
            // turns a mismatch into null.
            var e = obj.GetComponent(typeof (T)) as T;
            if (e == null)
            {
                DebugController.Instance.LogError("Error! InterfaceUtils.GetInterfaces() - invalid object interface<" + typeof (T) + "> in gameObject = " + obj.name);
                // Objects without the component are skipped, so the result can be shorter than the
                // input but keeps the input's order.
                continue;
            }
            retVal.Add(e);
        }
        return retVal;
    }

    public static T GetInterface<T>(GameObject obj) where T : class
    {        
        var e = obj.GetComponent(typeof(T)) as T;
        if (e == null)
        {
            DebugController.Instance.LogError("Error! InterfaceUtils.GetInterface() - invalid object interface<" + typeof(T) + "> in gameObject = " + obj.name);
            return null;
        }
        return e;
    }
}
