/*
 * Lazily supplies one instance of T, first looking for an existing object in the loaded scenes and
 * otherwise making a new GameObject that holds T. A newly created instance is named, sent Init
 * through SendMessage and marked DontDestroyOnLoad so it survives scene changes. Once an instance
 * is destroyed, a static flag makes Instance return null from then on. The prefab twin is
 * PrefabSingleton.
 */
using UnityEngine;

public abstract class Singleton<T> : SingletonImpl where T : SingletonImpl
{
	private static T _instance;

	private static object _lock = new object();

	private static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				return null;
			}

			lock (_lock)
			{
				if (_instance == null)
				{
					_instance = (T)FindObjectOfType(typeof(T));

					if (_instance == null)
					{
						GameObject singleton = new GameObject("(singleton) " + typeof(T).ToString());
						_instance = singleton.AddComponent<T>();

						singleton.SendMessage("Init", singleton, SendMessageOptions.DontRequireReceiver);

						DontDestroyOnLoad(singleton);
					}
				}

				return _instance;
			}
		}
	}

	/// <summary>
	/// A singleton is only destroyed when the application quits, so no new one is made after that.
	/// </summary>
	void OnDestroy()
	{
		applicationIsQuitting = true;
	}
}
