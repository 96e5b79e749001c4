/*
 * Caches, per requested type, the result of InterfaceUtils.GetInterface on this game object; a
 * null result is cached too and returned on later calls.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InterfaceProvider : MonoBehaviour
{
	private Dictionary<Type, object> interfaces = new Dictionary<Type, object>();
	
	public T Get<T>()
		where T : class
	{
		if (!interfaces.ContainsKey(typeof(T)))
		{
			interfaces.Add(typeof(T), InterfaceUtils.GetInterface<T>(gameObject));
		}
		return interfaces[typeof(T)] as T;
	}
}
