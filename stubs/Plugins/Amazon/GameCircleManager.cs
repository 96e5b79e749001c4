// Stand-in of the Amazon GameCircle SDK: the manager object; GameCircle callbacks run from it on a later frame.
using System;
using System.Collections;
using UnityEngine;

public class GameCircleManager : MonoBehaviour
{
	private static GameCircleManager runner;

	internal static void Later(Action action)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("GameCircleManager");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<GameCircleManager>();
		}
		runner.StartCoroutine(NextFrame(action));
	}

	private static IEnumerator NextFrame(Action action)
	{
		yield return null;
		action();
	}
}
