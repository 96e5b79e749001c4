// Stand-in of the Chartboost SDK: interstitials cache and show (nothing drawn); events arrive on a later frame.
// No fill while the device is offline. Open lists the interstitials on screen; the host closes them with CloseForHost
// and starts the SDK afresh with ResetForHost.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Every failure reported is InternetUnavailable, and any request made while online caches or
	/// shows.
	/// </summary>
	public class Chartboost : MonoBehaviour
	{
		public static readonly List<CBLocation> Open = new List<CBLocation>();

		private static readonly List<CBLocation> cached = new List<CBLocation>();

		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains(location);
		}

		public static void cacheInterstitial(CBLocation location)
		{
			SdkCallbacks.Run(delegate
			{
				if (!SdkCallbacks.Online)
				{
					if (didFailToLoadInterstitial != null) didFailToLoadInterstitial(location, CBImpressionError.InternetUnavailable);
					return;
				}
				if (!cached.Contains(location)) cached.Add(location);
				if (didCacheInterstitial != null) didCacheInterstitial(location);
			});
		}

		public static void showInterstitial(CBLocation location)
		{
			SdkCallbacks.Run(delegate
			{
				if (!cached.Contains(location) && !SdkCallbacks.Online)
				{
					if (didFailToLoadInterstitial != null) didFailToLoadInterstitial(location, CBImpressionError.InternetUnavailable);
					return;
				}
				if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location)) return;
				cached.Remove(location);
				Open.Add(location);
				Debug.Log("Chartboost: shows interstitial at location " + location);
			});
		}

		public static void CloseForHost()
		{
			foreach (CBLocation location in Open.ToArray())
			{
				Open.Remove(location);
				Debug.Log("Chartboost: closes interstitial at location " + location);
				SdkCallbacks.Run(delegate { if (didDismissInterstitial != null) didDismissInterstitial(location); });
			}
		}

		public static void ResetForHost()
		{
			Open.Clear();
			cached.Clear();
			// Clearing the events drops every subscriber, so game code must subscribe again after
			// a reset.
			didFailToLoadInterstitial = null;
			didCacheInterstitial = null;
			didDismissInterstitial = null;
			shouldDisplayInterstitial = null;
		}
	}
}
