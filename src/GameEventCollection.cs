/*
 * Typed publish/subscribe table. Each event type maps to one multicast delegate built from
 * wrappers around the typed listeners, and a second table keyed by listener and type finds each
 * wrapper again for removal. Raise dispatches on the event's exact runtime type, so a listener for
 * a base type does not receive events of derived types. While IsLocked is set, every Raise is
 * suppressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEventCollection
{
    public bool IsLocked;

    #region EventDelegates

    public delegate void EventDelegate(GameEvent e);
    public delegate void EventDelegate<T>(T e) where T : GameEvent;

    #endregion

    #region Fields

    private Dictionary<Type, EventDelegate> delegates = new Dictionary<Type, EventDelegate>();

    /// <summary>
    /// Needed because each wrapper lambda is a new object, and removal has to subtract the exact
    /// wrapper that was combined in.
    /// </summary>
    private Dictionary<Tuple<Delegate, Type>, EventDelegate> delegateLookup = new Dictionary<Tuple<Delegate, Type>, EventDelegate>();

    #endregion

    /// <summary>
    /// Add event listener
    /// </summary>
    public void AddListener<T>(EventDelegate<T> del) where T : GameEvent
    {
        Type eventType = typeof(T);
        // A listener already added for this type is ignored, so subscribing twice does not make it
        // run twice.
        Tuple<Delegate, Type> delegateKey = GetKey(del, eventType);

        if (delegateLookup.ContainsKey(delegateKey))
        {
            return;
        }

        EventDelegate wrapper = (e) => { del((T)e); };

        //записывает подписанный на какое-либо событие делегат в словарь подписчиков.
        delegateLookup[delegateKey] = wrapper;
        EventDelegate existing;
        if (delegates.TryGetValue(eventType, out existing))
            delegates[eventType] = (EventDelegate)System.Delegate.Combine(existing, wrapper);
        else
            delegates[eventType] = wrapper;
    }

    public void RemoveListener(Type gameEventType, Delegate del)
    {
        EventDelegate wrapper;
        Tuple<Delegate, Type> delegateKey = GetKey(del, gameEventType);
        if (delegateLookup.TryGetValue(delegateKey, out wrapper))
        {
            EventDelegate remaining;
            if (delegates.TryGetValue(gameEventType, out remaining))
            {
                remaining -= wrapper;
                if (remaining == null)
                    delegates.Remove(gameEventType);
                else
                    delegates[gameEventType] = remaining;
            }
            delegateLookup.Remove(delegateKey);
        }
    }

    public void RemoveListener<T>(EventDelegate<T> del) where T : GameEvent
    {
        RemoveListener(typeof(T), del);
    }

    private static Tuple<Delegate, Type> GetKey(System.Delegate del, Type gameEventType)
    {
        // Keys compare the delegates themselves (target and method), as hash codes of different
        // listeners can be equal.
        return Tuple.Create(del, gameEventType);
    }
    
    public void Raise(GameEvent e)
    {
        if (IsLocked)
            return;

        EventDelegate del;
        if (delegates.TryGetValue(e.GetType(), out del))
        {
            del(e);
        }
    }
}
