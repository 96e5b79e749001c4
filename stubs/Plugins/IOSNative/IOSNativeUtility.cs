// Stand-in for the iOS Native plugin's utility calls: opening the App Store rating page is logged.
using UnityEngine;

public static class IOSNativeUtility
{
	public static void RedirectToAppStoreRatingPage(string appleId)
	{
		Debug.Log("iOS: would open the App Store rating page of app " + appleId);
	}
}
