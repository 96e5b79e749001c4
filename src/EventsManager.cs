/*
 * Lazily created shared entry point that turns a list of listeners on or off by calling
 * StartListening or StopListening on each one in list order.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventsManager
{
    public EventsManager()
    {
    }

    static EventsManager _Instance = null;

    public static EventsManager Instance
    {
        get
        {
            // Created on first access and then kept in the static field, which nothing here
            // resets.
            if (_Instance == null)
                _Instance = new EventsManager();
            return _Instance;
        }
    }

    public void EnableSubscription(List<IGameEventListener> delegates)
    {
        foreach (var d in delegates)
        {
            d.StartListening();
        }
    }

    public void DisableSubscription(List<IGameEventListener> delegates)
    {
        foreach (var delegated in delegates)
        {
            delegated.StopListening();
        }
    }
}
