/*
 * Produces screen captures in two ways: reading the current frame into one reused texture, or
 * rendering a set of cameras in depth order into a new texture. The reused texture is sized when
 * the singleton initialises or when UpdateScreenshotTexture is called, so it has to be recreated
 * after the screen size changes.
 */
using System;
using UnityEngine;

public class ScreenshotMaker : Singleton<ScreenshotMaker>
{
	private Texture2D screenshot;

	protected ScreenshotMaker() { }

	#region public methods
	protected override void Init(GameObject root)
	{
		UpdateScreenshotTexture();
	}

	public void UpdateScreenshotTexture()
	{
		// Each call allocates a fresh screen-sized texture, then asks Unity to unload any assets
		// that nothing references.
		screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		Resources.UnloadUnusedAssets();
	}

	public Texture2D GetCamerasScreenshot()
	{
		screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenshot.Apply();
		// Returns the shared texture, so every caller holds the same object and the next capture
		// overwrites it.
		return screenshot;
	}

	public Texture2D GetCamerasScreenshot(params Camera[] cameras)
	{
		if (cameras == null || cameras.Length == 0)
		{
			// A null or empty argument falls back to all enabled cameras.
			cameras = Camera.allCameras;
		}
		// Sorting by ascending depth makes higher-depth cameras render last, so they draw over the
		// lower ones.
		Array.Sort(cameras, new ScreenshotTest.CameraDepthComparer());
		return GetCamerasTexture(cameras);
	}
	#endregion

	#region private methods
	private Texture2D GetCamerasTexture(params Camera[] cameras)
	{
		RenderTexture.active = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
		GL.Clear(true, true, new Color(1, 1, 1, 0.001f), 0f);
		foreach (var camera in cameras)
		{
			camera.targetTexture = RenderTexture.active;
			camera.Render();
		}

		Texture2D imageOverview = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		imageOverview.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		imageOverview.Apply();

		foreach (var camera in cameras)
		{
			camera.targetTexture = null;
		}

		UnityEngine.Object.Destroy(RenderTexture.active);
		RenderTexture.active = null;
		return imageOverview;
	}

	private void _SetTexture(UITexture targetTexture, Texture2D source)
	{
		if (null != targetTexture && null != source)
		{
			targetTexture.mainTexture = source;

			targetTexture.width = App.GetScreenWidth();
			targetTexture.height = App.GetScreenHeight();
		}
	}
	#endregion
}
