using System;
using UnityEngine;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
	/// <summary>
	/// Base for ad prefab content: code on the prefab calls RaiseOnClickOpen or RaiseOnClickClose,
	/// which log whether anyone is listening and then raise the event that DravonexAds subscribes
	/// to.
	/// </summary>
	public class DravonexAdsPrefabController : MonoBehaviour
	{
		public string Url;
		public event Action OnClickClose;
		public event Action OnClickOpen;
		protected void RaiseOnClickOpen()
		{
			Singleton<DebugController>.Instance.Log("DravonexAdsPrefabController.RaiseOnClickOpen " + (OnClickOpen != null));
			if (OnClickOpen != null)
			{
				OnClickOpen();
			}
		}
		protected void RaiseOnClickClose()
		{
			Singleton<DebugController>.Instance.Log("DravonexAdsPrefabController.RaiseOnClickClose " + (OnClickClose != null));
			if (OnClickClose != null)
			{
				OnClickClose();
			}
		}
	}
}
