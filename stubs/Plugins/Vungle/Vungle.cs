// Stand-in of the Vungle SDK: init caches one video ad once the device is online (no fill while offline);
// playAd shows it (nothing drawn, Playing is true) until the host calls CloseForHost. Events arrive on a later frame.
// ResetForHost starts the SDK afresh, as a new launch of the app does.
using System;
using System.Collections;
using UnityEngine;

public static class Vungle
{
	private static bool caching;
	private static bool cached;
	private static bool soundEnabled = true;
	private static float startedAt;

	public static bool Playing { get; private set; }

	public static event Action onAdStartedEvent;
	public static event Action onAdEndedEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onCachedAdAvailableEvent;

	public static void init(string androidAppId, string iosAppId)
	{
		if (caching || cached) return;
		caching = true;
		SdkCallbacks.Run(Cache());
	}

	public static bool isAdvertAvailable()
	{
		return cached;
	}

	public static void setSoundEnabled(bool isEnabled)
	{
		soundEnabled = isEnabled;
	}

	public static void playAd(bool incentivized, string user)
	{
		if (!cached || Playing) return;
		cached = false;
		Playing = true;
		startedAt = Time.time;
		Debug.Log("Vungle: shows video ad" + (soundEnabled ? "" : " (sound off)"));
		SdkCallbacks.Run(delegate { if (onAdStartedEvent != null) onAdStartedEvent(); });
	}

	public static void CloseForHost()
	{
		if (!Playing) return;
		Playing = false;
		double watched = Time.time - startedAt;
		Debug.Log("Vungle: closes video ad");
		SdkCallbacks.Run(delegate
		{
			if (onAdViewedEvent != null) onAdViewedEvent(watched, watched);
			if (onAdEndedEvent != null) onAdEndedEvent();
		});
	}

	public static void ResetForHost()
	{
		caching = false;
		cached = false;
		soundEnabled = true;
		Playing = false;
		onAdStartedEvent = null;
		onAdEndedEvent = null;
		onAdViewedEvent = null;
		onCachedAdAvailableEvent = null;
	}

	private static IEnumerator Cache()
	{
		do
		{
			yield return null;
		}
		while (!SdkCallbacks.Online);
		caching = false;
		cached = true;
		if (onCachedAdAvailableEvent != null) onCachedAdAvailableEvent();
	}
}
