/*
 * Ties a GameObject's listeners to its enabled state: they subscribe on every OnEnable and
 * unsubscribe on every OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Events;

public class EnableDisableEventsModel : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first Load with a non-null list, which is why the lifecycle methods
    /// check it before use.
    /// </summary>
    List<IGameEventListener> EventListeners;

    private void OnEnable()
    {
        if (EventListeners != null)
            EventsManager.Instance.EnableSubscription(EventListeners);
    }

    private void OnDisable()
    {
        if (EventsManager.Instance != null && EventListeners != null)
            EventsManager.Instance.DisableSubscription(EventListeners);
    }

    public void Load(List<IGameEventListener> eventListeners)
    {
        if (eventListeners != null)
        {
            // Subscribes right away when the component is enabled in an active hierarchy, else the
            // next OnEnable does. A repeat subscription from a later OnEnable is ignored by
            // GameEventCollection's duplicate check.
            if (enabled && gameObject.activeInHierarchy)
                EventsManager.Instance.EnableSubscription(eventListeners);

            if (EventListeners == null)
                EventListeners = new List<IGameEventListener>();

            for (int i = 0; i < eventListeners.Count; i++)
            {
                if (!EventListeners.Contains(eventListeners[i]))
                    EventListeners.Add(eventListeners[i]);
            }
        }
    }

    void Unload()
    {
        if (EventsManager.Instance != null && EventListeners != null)
        {
            EventsManager.Instance.DisableSubscription(EventListeners);
            EventListeners.Clear();
        }
    }

}
