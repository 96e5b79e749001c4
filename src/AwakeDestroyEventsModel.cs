/*
 * Keeps a GameObject's listeners subscribed from its first enable until it is destroyed, so later
 * disable and enable cycles do not change the subscription.
 */
using UnityEngine;
using System.Collections.Generic;


public class AwakeDestroyEventsModel : MonoBehaviour
{
    List<IGameEventListener> listeners = new List<IGameEventListener>();

    private bool loaded;


    /// <summary>
    /// Only the first enable subscribes; the loaded flag keeps later enables from starting the
    /// listeners again.
    /// </summary>
    private void OnEnable()
    {
        if (!loaded)
        {
            EventsManager.Instance.EnableSubscription(listeners);
            loaded = true;
        }
    }

    private void OnDestroy()
    {
        unload();
    }

    /// <summary>
    /// If the object is active now or has already been enabled, the new listeners subscribe at
    /// once. Otherwise they only join the list and subscribe at the first OnEnable.
    /// </summary>
    public void Load(List<IGameEventListener> eventListeners)
    {
        if (gameObject.activeInHierarchy)
            loaded = true;

        if (loaded)
            EventsManager.Instance.EnableSubscription(eventListeners);

        for (int i = 0; i < eventListeners.Count; i++)
        {
            if (!listeners.Contains(eventListeners[i]))
                listeners.Add(eventListeners[i]);
        }
    }

    void unload()
    {
        if (EventsManager.Instance != null && listeners != null)
        {
            EventsManager.Instance.DisableSubscription(listeners);
            listeners.Clear();
        }
    }
}
