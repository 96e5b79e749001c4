// Stand-in for the Android Native plugin's utility calls: opening the store's rating page is logged.
using UnityEngine;

public static class AndroidNativeUtility
{
	public static void OpenAppRatingPage(string url)
	{
		Debug.Log("Android: would open the rating page " + url);
	}
}
