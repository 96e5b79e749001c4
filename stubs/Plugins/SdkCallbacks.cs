// Stand-in helper shared by the SDK stand-ins in stubs/Plugins (not part of any SDK): the SDKs' callbacks and events
// arrive on a later frame, so the stand-ins hand them to this hidden object, which runs each one a frame later, or
// runs a routine of theirs.
using System;
using System.Collections;
using UnityEngine;

internal class SdkCallbacks : MonoBehaviour
{
	private static SdkCallbacks runner;

	public static bool Online
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	public static void Run(Action callback)
	{
		Run(nextFrame(callback));
	}

	public static void Run(IEnumerator routine)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("SdkCallbacks");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<SdkCallbacks>();
		}
		runner.StartCoroutine(routine);
	}

	private static IEnumerator nextFrame(Action callback)
	{
		yield return null;
		callback();
	}
}
