/*
 * Single shared GameEventCollection for events that are not tied to an area; every subscriber to
 * an event's exact type receives it.
 */
using System;
using UnityEngine;

public class GlobalEventManager
{
    private GlobalEventManager()
    {
    }

    static GlobalEventManager instance = null;
    public static GlobalEventManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GlobalEventManager();

            return instance;
        }
    }

    /// <summary>
    /// This collection is private and never locked here, so Raise always reaches the current
    /// listeners.
    /// </summary>
    private readonly GameEventCollection gameEventCollection = new GameEventCollection();

    public void AddListener<T>(GameEventCollection.EventDelegate<T> del) where T : GlobalGameEvent
    {
        gameEventCollection.AddListener(del);
    }

    public void RemoveListener<T>(GameEventCollection.EventDelegate<T> del) where T : GlobalGameEvent
    {
        gameEventCollection.RemoveListener(del);
    }

    /// <summary>
    /// Untyped overload for callers that hold only the event type and the delegate.
    /// </summary>
    public void RemoveListener(Type gameEventType, Delegate del)
    {
        gameEventCollection.RemoveListener(gameEventType, del);
    }

    public void Raise(GlobalGameEvent e)
    {
        gameEventCollection.Raise(e);
    }
}
