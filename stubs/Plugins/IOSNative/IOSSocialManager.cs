// Stand-in for the iOS Native plugin's social manager: a Facebook post is logged and, when the device is
// online, reported posted on a later frame.
using System;
using UnityEngine;

public class IOSSocialManager : ISN_Singleton<IOSSocialManager>
{
	public event Action<ISN_Result> OnFacebookPostResult;

	public void FacebookPost(string text, Texture2D texture)
	{
		Debug.Log("iOS: would post to Facebook: " + text + (texture != null ? " [with image]" : string.Empty));
		SdkCallbacks.Run(() =>
		{
			if (OnFacebookPostResult != null) OnFacebookPostResult(new ISN_Result(SdkCallbacks.Online));
		});
	}
}
