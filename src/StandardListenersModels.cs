/*
 * Attaches or reuses an AwakeDestroyListenersModel on the target and subscribes the target's T
 * implementation to the given containers until the target is destroyed; if that lookup gives null,
 * nothing is subscribed.
 */
using System.Collections.Generic;
using UnityEngine;

public class StandardListenersModels
{
    public static void LoadAwakeDestroyModel<T>(GameObject target, params IListenersContainer[] listenersContainers)
		where T : class
    {
        AwakeDestroyListenersModel model = target.GetComponent<AwakeDestroyListenersModel>();
		if (model == null)
        {
			model = target.AddComponent<AwakeDestroyListenersModel>();
        }
        model.Load(new List<IListenersContainer>(listenersContainers), InterfaceUtils.GetInterface<T>(target));
    }
}
