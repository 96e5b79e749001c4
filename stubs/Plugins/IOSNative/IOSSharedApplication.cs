// Stand-in for the iOS Native plugin's shared application: opening a URL is logged.
using UnityEngine;

public class IOSSharedApplication : ISN_Singleton<IOSSharedApplication>
{
	public void OpenUrl(string url)
	{
		Debug.Log("iOS: would open " + url);
	}
}
