/*
 * Wraps one typed delegate as an IGameEventListener that subscribes to and unsubscribes from
 * GlobalEventManager on demand.
 */
using UnityEngine;

/// <summary>
/// Класс, согласно полученному имени, подписывает делегат на какое-либо событие в данной области.
/// </summary>
public class GlobalGameEventListener<T> : IGameEventListener where T : GlobalGameEvent
{
    readonly GameEventCollection.EventDelegate<T> eventDelegate;

    public GlobalGameEventListener(GameEventCollection.EventDelegate<T> eventDelegate)
    {
        this.eventDelegate = eventDelegate;
    }

    public void StartListening()
    {
        GlobalEventManager.Instance.AddListener(eventDelegate);
    }

    public void StopListening()
    {
        // Uses the same stored delegate, so its key matches the one that was added.
        GlobalEventManager.Instance.RemoveListener(eventDelegate);
    }

}
