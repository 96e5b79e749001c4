/*
 * Attaches listeners to a GameObject under one of two lifetimes. It reuses the matching component
 * if the object already has one, so repeated calls add to the same list.
 */
using System.Collections.Generic;
using UnityEngine;

public class StandardEventsModels
{
    public static void LoadSubscriptionModel(GameObject target, SubscriptionModel model, params IGameEventListener[] listeners)
    {
        switch (model)
        {
            case SubscriptionModel.AWAKE_DESTROY:
                var awakeDestroyModel = target.GetComponent<AwakeDestroyEventsModel>();
                if (awakeDestroyModel == null)
                    awakeDestroyModel = target.AddComponent<AwakeDestroyEventsModel>();
                // The params array is copied into a new list before Load. On an active object,
                // AddComponent has already run OnEnable with an empty list, so Load subscribes the
                // listeners itself.
                awakeDestroyModel.Load(new List<IGameEventListener>(listeners));
                break;

            case SubscriptionModel.ENABLE_DISABLE:
                var enableDisableEventsModel = target.GetComponent<EnableDisableEventsModel>();
                if (enableDisableEventsModel == null)
                    enableDisableEventsModel = target.AddComponent<EnableDisableEventsModel>();
                enableDisableEventsModel.Load(new List<IGameEventListener>(listeners));
                break;

            default:
                Singleton<DebugController>.Instance.LogError("Fatal error! StandardEventsModels.LoadSubscriptionModel() : load unknown subscription model type.");
                break;
        }
    }
}
