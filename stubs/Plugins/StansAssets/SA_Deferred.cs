// Stand-in helper for the Stan's Assets plug-ins (Android Native, iOS Native): the SDKs' callbacks arrive
// on a later frame, so the stand-ins hand them to this hidden object, which runs each one a frame later.
using System;
using System.Collections;
using UnityEngine;

internal class SA_Deferred : MonoBehaviour
{
	private static SA_Deferred runner;

	public static bool Online
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	public static void Run(Action callback)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("SA_Deferred");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<SA_Deferred>();
		}
		runner.StartCoroutine(nextFrame(callback));
	}

	private static IEnumerator nextFrame(Action callback)
	{
		yield return null;
		callback();
	}
}
