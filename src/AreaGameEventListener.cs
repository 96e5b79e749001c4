/*
 * Binds one typed delegate to one area so that it can be switched on and off as an
 * IGameEventListener.
 */
using UnityEngine;

/// <summary>
/// Класс, согласно полученному имени, подписывает делегат на какое-либо событие в данной области.
/// </summary>
public class AreaGameEventListener<T> : IGameEventListener where T : AreaGameEvent
{
    readonly string EventArea;
    readonly GameEventCollection.EventDelegate<T> EventDelegate;

    public AreaGameEventListener(string eventArea, GameEventCollection.EventDelegate<T> eventDelegate)
    {
        EventArea = eventArea;
        EventDelegate = eventDelegate;
    }

    public void StartListening()
    {
        AreaEventManager.Instance.AddListener(EventArea, EventDelegate);
    }

    /// <summary>
    /// Removal works because the same stored delegate instance is passed back, so its key matches
    /// the one used when it was added.
    /// </summary>
    public void StopListening()
    {
        AreaEventManager.Instance.RemoveListener(EventArea, EventDelegate);
    }
}
