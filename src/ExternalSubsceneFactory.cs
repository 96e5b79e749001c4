/*
 * Instantiates external subscene prefabs from Resources, keeps one live instance per name and
 * destroys that instance on unload. SubsceneManager requests a Subscene by name. The first request
 * builds the instance, parents it under the manager, hides its panels and keeps it across scene
 * loads. Later requests reuse the cached instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExternalSubsceneFactory : MonoBehaviour
{
	private Dictionary<string, ExternalSubscene> ExternalSubscenes = new Dictionary<string, ExternalSubscene>();

	public Subscene LoadExternalSubscene(string subsceneName)
	{
		DebugController.Instance.Log("loading external subscene " + subsceneName);
		if (!ExternalSubscenes.ContainsKey(subsceneName))
		{
			ExternalSubscenes.Add(subsceneName, createExternalSubscene(subsceneName));
		}
		// Each call returns a new Subscene wrapper around the cached instance's lists.
		return ExternalSubscenes[subsceneName].GetSubscene();
	}

	public void UnloadExternalSubscene(string subsceneName)
	{
		if (ExternalSubscenes.ContainsKey(subsceneName))
		{
			DestroyObject(ExternalSubscenes[subsceneName].gameObject);
			ExternalSubscenes.Remove(subsceneName);
		}
	}

	public bool IsLoaded(string subsceneName)
	{
		return ExternalSubscenes.ContainsKey(subsceneName);
	}

	private ExternalSubscene createExternalSubscene(string subsceneName)
	{
		GameObject externalSubsceneResource = (GameObject)Resources.Load(subsceneName);
		if (null == externalSubsceneResource)
		{
			DebugController.Instance.LogError("fatal error! the external-subscene does not exist: " + subsceneName);
		}	
		GameObject externalSubsceneInstance = (GameObject)Instantiate(externalSubsceneResource); 
		externalSubsceneInstance.transform.parent = SubsceneManager.Instance.gameObject.transform;
		// Instances are stacked 2500 units apart on y, based on how many are already loaded. With
		// two loaded, the new one sits at y = 7500. x and z keep the prefab's values.
		externalSubsceneInstance.transform.localPosition = new Vector3(externalSubsceneInstance.transform.localPosition.x, 2500 * (ExternalSubscenes.Count + 1), externalSubsceneInstance.transform.localPosition.z);
		// This keeps the instance alive when Unity loads another scene; only
		// UnloadExternalSubscene destroys it.
		DontDestroyOnLoad(externalSubsceneInstance);
		ExternalSubscene externalSubscene = externalSubsceneInstance.GetComponent<ExternalSubscene>();
		if (null == externalSubscene)
		{
			DebugController.Instance.LogError("fatal error! the external-subscene don't have controller 'ExternalSubscene': " + subsceneName);
		}
		// Panels start transparent and inactive, so nothing shows until SubsceneManager shows or
		// enables it.
		foreach (UIPanel p in externalSubscene.Objects)
		{
			p.alpha = 0;
			p.gameObject.SetActive(false);
		}
		return externalSubscene;
	}

	

}
