using System;
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
	/// <summary>
	/// Hosts an ad panel that lives across scene loads. Create loads the panel prefab from a
	/// Resources path, instantiates it, keeps it across scene loads, hides it with alpha 0 and
	/// deactivates it. SetContent swaps the ad prefab shown under Container, moving the click
	/// subscriptions from the old controller to the new one. Clicks come back as this component's
	/// OnClickOpen and OnClickClose events.
	/// </summary>
	public class DravonexAds : MonoBehaviour
	{
		public GameObject Container;
		public DravonexAdsPrefabController Current;

		public static DravonexAds Create(string prefabPath)
		{
			// A path with no prefab makes Resources.Load return null, so the instantiation fails.
			var prefab = (GameObject)Resources.Load(prefabPath);
			var instance = (GameObject)Instantiate(prefab);
			DontDestroyOnLoad(instance);

			var controller = instance.GetComponent<DravonexAds>();
			instance.GetComponent<UIPanel>().alpha = 0f;
			instance.SetActive(false);
			return controller;
		}

		public event Action OnClickOpen;
		public event Action OnClickClose;

		private GameObject lastPrefab;

		public void SetContent(GameObject prefab)
		{
			// Passing the same prefab again does nothing, so repeated calls do not rebuild the
			// content.
			if (lastPrefab == prefab) return;
			lastPrefab = prefab;
			Singleton<DebugController>.Instance.Log("load prefab: " + prefab.name);
			var instance = (GameObject)Instantiate(prefab);
			Singleton<DebugController>.Instance.Log("created by prefab: " + instance.name);
			DontDestroyOnLoad(instance);

			// Handlers are removed before the old controller is destroyed so its events can no
			// longer reach this object.
			if (Current != null)
			{
				Current.OnClickClose -= onClickClose;
				Current.OnClickOpen -= onClickOpen;
				Destroy(Current.gameObject);
			}
			Current = instance.GetComponent<DravonexAdsPrefabController>();
			Current.OnClickOpen += onClickOpen;
			Current.OnClickClose += onClickClose;

			// Assigning transform.parent keeps the world transform, so scale and position are
			// reset afterwards to sit at the container's origin at unit scale.
			instance.transform.parent = Container.transform;
			LayerHelper.SetLayer(instance.transform, Container.layer);
			instance.transform.localScale = new Vector3(1, 1, 1);
			instance.transform.localPosition = new Vector3(0, 0, 0);
		}

		private void onClickOpen()
		{
			Singleton<DebugController>.Instance.Log("DravonexAds.onClickOpen");
			if (OnClickOpen != null)
			{
				OnClickOpen();
			}
		}

		private void onClickClose()
		{
			Singleton<DebugController>.Instance.Log("DravonexAds.onClickClose");
			if (OnClickClose != null)
			{
				OnClickClose();
			}
		}
	}
}
