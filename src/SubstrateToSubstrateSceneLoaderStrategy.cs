/*
 * Covers a scene change with a screenshot of the old scene. Before the load it shows the progress
 * bar, unloads unused assets, captures the cameras and fades the screenshot in; after the load it
 * fades the bar and the screenshot out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public class SubstrateToSubstrateSceneLoaderStrategy : SceneLoaderStrategy
{
	public override IEnumerator OnBeforeSceneLoad(string sceneName)
	{
		LoadingWidget loadingWidget = OverlieSingleton.Instance.GetLoadingWidget();
		loadingWidget.ShowProgessbar();
		// Drops the reference to the previous screenshot before unused assets are unloaded.
		loadingWidget.Screenshot.mainTexture = null;

		yield return Resources.UnloadUnusedAssets();
		// Waits for the frame to finish rendering before capturing it.
		yield return new WaitForEndOfFrame();

		loadingWidget.Screenshot.mainTexture = Singleton<ScreenshotMaker>.Instance.GetCamerasScreenshot();
		// Starts transparent, so the tween fades it from 0 to 1 over 0.5 s.
		loadingWidget.Screenshot.color = new Color(1f, 1f, 1f, 0f);
		loadingWidget.Screenshot.gameObject.SetActive(true);
		loadingWidget.Fade.Color = new Color(loadingWidget.Fade.Color.r, loadingWidget.Fade.Color.g, loadingWidget.Fade.Color.b, 0f);
		loadingWidget.Fade.gameObject.SetActive(true);
		yield return Singleton<SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.Fade(loadingWidget.Screenshot.gameObject, 1f, 0.5f, EaseType.Linear));
	}

	public override IEnumerator OnAfterSceneLoad()
	{
		LoadingWidget loadingWidget = OverlieSingleton.Instance.GetLoadingWidget();
		loadingWidget.HideProgessbar();
		// The bar fade runs alongside the screenshot fade and is not awaited.
		StartCoroutine(loadingWidget.HideProgessbar());

		yield return Singleton<SyncCode>.Instance.ExecuteOperations(
			Singleton<TweenPerformer>.Instance.Fade(loadingWidget.Screenshot.gameObject, 0f, 0.35f, EaseType.Linear));
		loadingWidget.Screenshot.gameObject.SetActive(false);
	}
}
