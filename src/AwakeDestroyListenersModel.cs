/*
 * Ties one listener's membership in a set of containers to this component's lifetime: Load
 * subscribes it, and destroying the game object unsubscribes it from the same containers.
 */
using System.Collections.Generic;
using UnityEngine;

public class AwakeDestroyListenersModel : MonoBehaviour
{
    private List<IListenersContainer> listenersContainers;
    private object listener;

    private void OnDestroy()
    {
        Unload();
    }

    public void Load(List<IListenersContainer> listenersContainers, object listener)
    {
        // Null containers or a null listener make this a no-op that keeps any earlier state.
        if (listenersContainers != null && listener != null)
        {
            // Removes the earlier listener from the earlier containers before adding, so repeating
            // Load leaves a single subscription.
            Unload();
            this.listenersContainers = listenersContainers;
            this.listener = listener;

            foreach (IListenersContainer container in listenersContainers)
            {
                if (container != null)
                {
                    container.AddListener(listener);
                }
            }
        }
    }
    
    private void Unload()
    {
        if (listenersContainers != null && listener != null)
        {
            foreach (IListenersContainer container in listenersContainers)
            {
                if (container != null)
                {
                    container.RemoveListener(listener);
                }
            }
        }
    }
}
