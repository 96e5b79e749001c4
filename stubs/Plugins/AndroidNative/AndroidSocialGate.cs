// Stand-in for the Android Native plugin's share intent: what would be shared is logged.
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Debug.Log("Android: would share via " + packageNamePattern + " (" + caption + "): " + message + (texture != null ? " [with image]" : string.Empty));
	}
}
