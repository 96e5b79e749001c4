/*
 * Holds listeners of interface type T; objects are added and removed by casting to T, and problems
 * are only logged.
 */
using System.Collections.Generic;

public class ListenersContainer<T> : IListenersContainer
	where T : class
{
	protected List<T> listeners = new List<T>();

	public void AddListener(object listenerObj)
	{
		T listener = listenerObj as T;
		if (listener == null)
		{
			Singleton<DebugController>.Instance.LogError("Error! ListenersContainer.AddListener(" + typeof(T) + ") - listener not implemet target interface.");
		}
		// A duplicate is only warned about and still added, so it sits in the list twice and needs
		// two removals.
		if (listeners.Contains(listener))
		{
			Singleton<DebugController>.Instance.LogWarning("Warinig! ListenersContainer.AddListener(" + typeof(T) + ") - listener already contains.");
		}

		listeners.Add(listener);
	}

	public void RemoveListener(object listenerObj)
	{
		T listener = listenerObj as T;
		if (listener == null)
		{
			Singleton<DebugController>.Instance.LogError("Error! ListenersContainer.RemoveListener(" + typeof(T) + ") - listener not implemet target interface.");
		}
		if (!listeners.Contains(listener))
		{
			Singleton<DebugController>.Instance.LogWarning("Warinig! ListenersContainer.RemoveListener(" + typeof(T) + ") - not contains listener.");
		}

		// List.Remove drops only the first matching entry and does nothing if there is none.
		listeners.Remove(listener);
	}
}
