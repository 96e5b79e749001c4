/*
 * Start screen controller that does all its work in Awake. It caps the frame rate at 60, asks the
 * scene manager to load MainScene, and starts authorization with the social manager, logging
 * before and after. It declares no external scenes or subscenes, and each lifecycle coroutine ends
 * at once.
 */
using System.Collections.Generic;
using Dravonex;
using System.Collections;
using UnityEngine;

public class StartScreenSceneController : SceneController<StartScreenSceneContext>
{
	protected override void Awake()
	{
		Application.targetFrameRate = 60;
		
		Singleton<SceneManager>.Instance.LoadScene("MainScene");

		Singleton<DebugController>.Instance.Log("BEFORE Authorize");
		Singleton<CreepSocialManager>.Instance.Authorize(false);
		// The returned string is discarded; the call only reads OverlieSingleton.Instance.
		OverlieSingleton.Instance.ToString();
		Singleton<DebugController>.Instance.Log("AFTER Authorize");
	}

	public override string GetSceneName()
	{
		return " StartScreen";
	}
	
	protected override List<string> getExternalScenes()
	{
		return new List<string>();
	}
	
	protected override List<Subscene> getSubscenes()
	{
		return new List<Subscene>();
	}
	
	protected override List<string> getExternalSubscenes()
	{
		return new List<string>();
	}
	
	protected override StartScreenSceneContext getSceneContext()
	{
		return new StartScreenSceneContext();
	}
	
	protected override IEnumerator onSceneReady(StartScreenSceneContext context)
	{
		yield break;
	}
	
	protected override IEnumerator onBeforeSceneShow(StartScreenSceneContext context)
	{
		yield break;
	}
	
	protected override IEnumerator onAfterSceneShow(StartScreenSceneContext context)
	{
		yield break;
	}
	
	protected override IEnumerator onBeforeSceneUnload(string newScenName)
	{
		yield break;
	}
}
