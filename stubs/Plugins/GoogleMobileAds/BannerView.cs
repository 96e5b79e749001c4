// Stand-in of the Google Mobile Ads SDK: a banner view. Nothing is drawn; Visible lists the banners on screen for the host,
// ResetForHost starts it afresh as a new launch of the app does.
// A load fills on a later frame, or fails (no fill) while the device is offline.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public static readonly List<BannerView> Visible = new List<BannerView>();

		private readonly string adUnitId;
		private readonly AdSize adSize;
		private readonly AdPosition position;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdClosed;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public static void ResetForHost()
		{
			Visible.Clear();
		}

		public void LoadAd(AdRequest request)
		{
			SdkCallbacks.Run(Load());
		}

		public void Show()
		{
			if (Visible.Contains(this)) return;
			Visible.Add(this);
			Debug.Log("GoogleMobileAds: shows " + this);
		}

		public void Hide()
		{
			if (Visible.Remove(this)) Debug.Log("GoogleMobileAds: hides " + this);
		}

		public override string ToString()
		{
			return "banner " + adUnitId + " (" + adSize + ") at " + position;
		}

		private IEnumerator Load()
		{
			yield return null;
			if (!SdkCallbacks.Online)
			{
				if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
			}
			else if (AdLoaded != null)
			{
				AdLoaded(this, EventArgs.Empty);
			}
		}
	}
}
