/*
 * Lazily loads a settings asset of type TSettings from Resources, at a folder and file name
 * supplied by a new TSettingsPath, and caches it once per type pair. Unlike the prefab singletons
 * it creates nothing: a missing asset raises FileNotFoundException.
 */
using System.IO;
using UnityEngine;

public abstract class SettingsSingleton<TSettings, TSettingsPath> : ScriptableObject where TSettings : ScriptableObject where TSettingsPath : ISettingsPath, new()
{
	// Keep instance
	private static TSettings _instance;
	
	//Keep track of application quit
	private static bool applicationIsQuitting = false;

	/// <summary>
	/// Initialize singleton object and find/create GameObject for containing
	/// </summary>
	public static TSettings Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				Debug.Log("[SettingsSingleton] Instance '" + typeof(TSettings) +
					"' already destroyed on application quit. Won't create again - returning null.");
				return null;
			}

			if (_instance == null)
			{
				TSettingsPath settingsPath = new TSettingsPath();

				string path = settingsPath.GetFolder();
				if (string.IsNullOrEmpty(path))
				{
					Debug.LogError("[SettingsSingleton] path is null or empty");
				}

				string fileName = settingsPath.GetFileName();
				if (string.IsNullOrEmpty(fileName))
				{
					Debug.LogError("[SettingsSingleton] file name is null or empty");
				}

				// Empty parts are logged but still joined. For example, folder Settings and file
				// Game give Resources path Settings/Game, without an extension.
				string fullName = path + "/" + fileName;

				// The as cast yields null both when nothing is found and when the asset is of
				// another type, and both cases end in the exception below.
				_instance = Resources.Load(fullName) as TSettings;

				if (_instance != null)
				{ Debug.Log("[SettingsSingleton] An instance of " + typeof(TSettings) + " was loaded."); }

				else
				{ throw new FileNotFoundException(typeof(TSettings) + " not found at " + fullName); }
			}
			return _instance;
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
		// Only the cached instance sets the quit flag; destroying other objects of this type
		// leaves the flag alone.
		if (ReferenceEquals(this, Instance))
		{
			applicationIsQuitting = true;
		}
	}
}
