/*
 * Returns one SceneLoaderStrategy component per concrete type, adding it to this singleton's
 * object on the first request and returning that cached instance afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SceneLoaderStrategyFactory : Singleton<SceneLoaderStrategyFactory>
{
	private Dictionary<Type, SceneLoaderStrategy> LoaderStrategies = new Dictionary<System.Type, SceneLoaderStrategy> ();

	protected override void Init (GameObject root)
	{
	}

	public SceneLoaderStrategy GetStrategy<T> () where T : SceneLoaderStrategy
	{
		if (!LoaderStrategies.ContainsKey (typeof(T))) {
			LoaderStrategies.Add (typeof(T), gameObject.AddComponent<T> ());
		}
		return LoaderStrategies [typeof(T)];
	}
}
