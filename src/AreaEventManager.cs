/*
 * Routes area events by name. Each area string gets its own GameEventCollection, created when the
 * first listener for that area is added and kept afterwards, so an area's lock state persists
 * after its listeners are removed.
 */
using System.Collections.Generic;

public class AreaEventManager
{
    private AreaEventManager()
    {
    }

    private static AreaEventManager _Instance = null;

    public static AreaEventManager Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new AreaEventManager();

            return _Instance;
        }
    }

    /// <summary>
    /// Keys are area names, and collections are never removed from this dictionary.
    /// </summary>
    private Dictionary<string, GameEventCollection> EventsDictionary = new Dictionary<string, GameEventCollection>();

    public void AddListener<T>(string area, GameEventCollection.EventDelegate<T> del) where T : AreaGameEvent
    {
        if (!EventsDictionary.ContainsKey(area))
            EventsDictionary.Add(area, new GameEventCollection());

        EventsDictionary[area].AddListener(del);
    }

    public void RemoveListener<T>(string area, GameEventCollection.EventDelegate<T> del) where T : AreaGameEvent
    {
        if (!EventsDictionary.ContainsKey(area))
            return;

        EventsDictionary[area].RemoveListener(del);
    }

    public void Raise(AreaGameEvent e)
    {
        // Events with a null or empty area, or for an area that no listener has been added to, are
        // dropped silently.
        if (string.IsNullOrEmpty(e.GetArea()) || !EventsDictionary.ContainsKey(e.GetArea()))
            return;

        EventsDictionary[e.GetArea()].Raise(e);
    }

    /// <summary>
    /// Блокирует возможность обработки событий определенной области.
    /// </summary>
    /// <param name="area"></param>
    public void LockAreaEvents(string area)
    {
        // Locking an area that has no collection yet does nothing, so a later AddListener for it
        // starts unlocked.
        if (string.IsNullOrEmpty(area) || !EventsDictionary.ContainsKey(area))
            return;

        EventsDictionary[area].IsLocked = true;
    }

    public void UnlockAreaEvents(string area)
    {
        if (string.IsNullOrEmpty(area) || !EventsDictionary.ContainsKey(area))
            return;

        EventsDictionary[area].IsLocked = false;
    }
}
