/*
 * Pairs an optional NGUI texture with an optional callback: ApplyScreenshot shows a screenshot on
 * the texture, sized to the screen, and InvokeCallback reports completion.
 */
using UnityEngine;

public class ScreenshotRequest
{
	private UITexture TargetTexture;

	private Callback Callback;

	public ScreenshotRequest()
	{
	}

	public ScreenshotRequest(UITexture targetTexture, Callback callback)
	{
		TargetTexture = targetTexture;
		Callback = callback;
	}
	public void ApplyScreenshot(Texture2D screenshot)
	{
		if (null != TargetTexture)
		{
			TargetTexture.mainTexture = screenshot;

			TargetTexture.width = App.GetScreenWidth();
			TargetTexture.height = App.GetScreenHeight();
		}
	}

	public void InvokeCallback()
	{
		InvokeCallback(null);
	}

	public void InvokeCallback(Texture2D screenshot)
	{
		if (null != Callback)
		{
			// With a null screenshot, the no-argument call is used even when there is no target
			// texture.
			if (null != screenshot && null == TargetTexture)
			{
				// если не указан TargetTexture - то передаем в колбэк текстуру с экрана
				Callback.Invoke(screenshot);
			}
			else
			{
				Callback.Invoke();
			}
		}
	}
}
