/*
 * Lazily supplies one instance of T, first looking for an existing object in the loaded scenes and
 * otherwise instantiating a prefab whose Resources path comes from a new P. A newly created
 * instance is renamed, sent Init through SendMessage and marked DontDestroyOnLoad so it survives
 * scene changes. Once an instance is destroyed, a static flag makes Instance return null from then
 * on.
 */
using System;
using UnityEngine;

/// <summary>
/// As we have Unity project on .Net 3.5 we do not have Lazy<T> implemented
/// </summary>
public abstract class PrefabSingleton<T, P>  : SingletonImpl where T : SingletonImpl where P : IPrefabPath, new()
{
	// Keep instance
	private static T _instance;

	/// <summary>
	/// Static fields exist once per closed generic type, so each T and P pair has its own lock,
	/// instance and quit flag.
	/// </summary>
	private static object _lock = new object();

	//Keep track of application quit
	private static bool applicationIsQuitting = false;

	/// <summary>
	/// Initialize singleton object and find/create GameObject for containing
	/// </summary>
	public static T Instance
	{
		get
		{
			// Checked before taking the lock. The flag is never reset, so Instance stays null for
			// the rest of the run.
			if (applicationIsQuitting)
			{
				Singleton<DebugController>.Instance.Log("[PrefabSingleton] Instance '" + typeof(T) +
					"' already destroyed on application quit. Won't create again - returning null.");
				return null;
			}

			lock (_lock)
			{
				if (_instance == null)
				{
					// Try and search in scene
					_instance = (T)FindObjectOfType(typeof(T));
					// When more than one instance is found, the first one is returned as it is,
					// without Init or DontDestroyOnLoad.
					if (FindObjectsOfType(typeof(T)).Length > 1)
					{
						Singleton<DebugController>.Instance.Log(
							"[PrefabSingleton] Something went really wrong" +
							" - there should never be more than 1 singleton!" +
							" Reopenning the scene might fix it.");
						return _instance;
					}

					// If it is not in scene - create new one
					if (_instance == null)
					{
						P pathProvider = new P();
						string prefabPath = pathProvider.GetPrefabPath();
						if (prefabPath == null)
						{
							Singleton<DebugController>.Instance.LogError("[PrefabSingleton] prefabPath is null");
						}
						GameObject prefab = (GameObject)UnityEngine.Resources.Load(prefabPath);
						if(null == prefab)
						{
							Singleton<DebugController>.Instance.LogError("Error! Resource not found by path: '" + prefabPath + "'");
						}
						
						GameObject singleton = (GameObject)Instantiate(prefab);
						if (null == singleton)
						{
							Singleton<DebugController>.Instance.LogError("[PrefabSingleton] Prefab with path: '" + prefabPath + "' does not exist!");
						}

						// T must be a component on the prefab's root object; otherwise
						// GetComponent returns null and _instance stays null.
						_instance = singleton.GetComponent<T>();

						singleton.name = "(singleton_p) " + typeof(T).ToString();

						// Send message to initialize singleton
						singleton.SendMessage("Init", singleton, SendMessageOptions.DontRequireReceiver);

						// Make instance persistent even if we change scene
						DontDestroyOnLoad(singleton);
						Singleton<DebugController>.Instance.Log("[PrefabSingleton] An instance of " + typeof(T) +
							" is needed in the scene, so '" + singleton +
							"' was created with DontDestroyOnLoad.");

					}
					else
					{
						Singleton<DebugController>.Instance.Log("[PrefabSingleton] Using instance already created: " +
							_instance.gameObject.name);
					}
				}

				return _instance;
			}            
		}
	}

	/// <summary>
	/// When Unity quits, it destroys objects in a random order.
	/// In principle, a Singleton is only destroyed when application quits.
	/// If any script calls Instance after it have been destroyed, 
	///   it will create a buggy ghost object that will stay on the Editor scene
	///   even after stopping playing the Application. Really bad!
	/// So, this was made to be sure we're not creating that buggy ghost object.
	/// </summary>
	void OnDestroy()
	{
		// Any destruction of this component sets the shared flag, and every later Instance read
		// sees it.
		applicationIsQuitting = true;
	}
}
