/*
 * Debug helper: pressing K logs every camera before and after sorting by depth, renders them in
 * that order into one texture, and writes it as a PNG in a screenshots folder under the data path.
 * Its CameraDepthComparer also orders cameras for ScreenshotMaker.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenshotTest : MonoBehaviour
{
	void Update()
	{
		if (Input.GetKeyDown("k"))
		{
			var cameras = Camera.allCameras;
			// The cameras are logged both before and after the sort so the render order can be
			// checked.
			PrintCameras(cameras);
			Array.Sort(cameras, new CameraDepthComparer());
			PrintCameras(cameras);
			_SaveToDisk(GetCameraTexture(cameras));
		}
	}

	private Texture2D GetCameraTexture(params Camera[] cameras)
	{
		RenderTexture.active = new RenderTexture(App.GetScreenWidth(), App.GetScreenHeight(), 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
		GL.Clear(true, true, new Color(1, 1, 1, 0.001f), 0f);
		foreach (var camera in cameras)
		{
			camera.targetTexture =  RenderTexture.active;
			camera.Render();
		}

		Texture2D imageOverview = new Texture2D(App.GetScreenWidth(), App.GetScreenHeight(), TextureFormat.ARGB32, false);
		imageOverview.ReadPixels(new Rect(0, 0, App.GetScreenWidth(), App.GetScreenHeight()), 0, 0);
		imageOverview.Apply();

		foreach (var camera in cameras)
		{
			camera.targetTexture = null;
		}

		UnityEngine.Object.Destroy(RenderTexture.active);
		RenderTexture.active = null;
		return imageOverview;
	}

	private Camera GetCamera(string cameraName)
	{
		foreach (var cam in Camera.allCameras)
		{
			if (null != cam && cam.gameObject.name == cameraName)
			{
				return cam;
			}
		}

		return null;
	}

	private static void _SaveToDisk(Texture2D screenShot)
	{
		byte[] bytes = screenShot.EncodeToPNG();
		UnityEngine.Object.Destroy(screenShot);
		var filename = _ScreenShotName("all");
		// File.WriteAllBytes does not create folders, so the screenshots folder must already
		// exist.
		File.WriteAllBytes(filename, bytes);
		Singleton<DebugController>.Instance.Log(string.Format("Took screenshot to: {0}", filename));
	}

	private static string _ScreenShotName(string name)
	{
		// The file name is made distinct with a value from UniqueTurnIndexFactory followed by the
		// given suffix.
		return string.Format("{0}/screenshots/screen_{1}.png",
			Application.dataPath,
			UniqueTurnIndexFactory.Instance.GetUniqueTurn() + "_" + name);
	}

	private static void PrintCameras(Camera[] cameras)
	{
		for (int i = 0; i < cameras.Length; i++)
		{
			Singleton<DebugController>.Instance.Log("depth = " + cameras[i].depth + " (" + cameras[i].gameObject.name + ")");
		}
	}

	#region Inner classes

	public class CameraDepthComparer : System.Collections.IComparer
	{
		int IComparer.Compare(object c1, object c2)
		{
			// Nulls and non-cameras compare as equal instead of throwing. Array.Sort is not
			// stable, so such items have no defined place in the result.
			if (null == c1
				|| null == c2
				|| null == c1 as Camera
				|| null == c2 as Camera
			)
			{
				return 0;
			}
			// For example, depths 2, -1 and 0 sort to -1, 0, 2.
			return ((Camera)c1).depth.CompareTo(((Camera)c2).depth);
		}
	}

	#endregion
}
