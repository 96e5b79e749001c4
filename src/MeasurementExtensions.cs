/*
 * Conversions between an object's local points, world (global) points and screen pixels. The
 * relevant camera of an object is the nearest one found going up its hierarchy, looking at each
 * level's subtree, or else the main camera. Camera-relative positions are world offsets from that
 * camera, so an object can be put over another one seen through a different camera.
 */
using UnityEngine;

public static class MeasurementExtensions
{
	public static Camera GetRelevantCameraByHierarchy(this GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			Camera[] cameras = t.gameObject.GetComponentsInChildren<Camera>();
			if (cameras.Length > 0)
			{
				return cameras[0];
			}
		}
		return Camera.main;
	}

	/// <summary>
	/// World width of one screen pixel at the depth of the transform.
	/// </summary>
	public static float GetSizeOfPixel(this Camera camera, Transform transform)
	{
		float depth = transform.position.z - camera.transform.position.z;
		Vector3 origin = camera.ScreenToWorldPoint(new Vector3(0, 0, depth));
		Vector3 onePixel = camera.ScreenToWorldPoint(new Vector3(1, 0, depth));
		return onePixel.x - origin.x;
	}

	public static Vector3 GetCameraRelativePositionVector(this GameObject go)
	{
		return go.GetRelevantCameraByHierarchy().GetCameraRelativePositionVector(go.transform.position);
	}

	public static Vector3 GetCameraRelativePositionVector(this Camera camera, Vector3 globalPosition)
	{
		return globalPosition - camera.transform.position;
	}

	public static void SetCameraRelativePositionVector(this GameObject go, Vector3 relativePosition)
	{
		go.transform.position = go.GetRelevantCameraByHierarchy().transform.position + relativePosition;
	}

	/// <summary>
	/// Turns an offset in the points of the object's parent into a world offset.
	/// </summary>
	public static Vector3 GetShiftInGlobalPoints(this GameObject go, Vector3 localShift)
	{
		Transform parent = go.transform.parent;
		return parent == null ? localShift : parent.TransformPoint(localShift) - parent.position;
	}

	public static Vector3 GetSizeInGlobalPoints(this GameObject go, Vector3 localSize)
	{
		return go.GetShiftInGlobalPoints(localSize);
	}

	/// <summary>
	/// Turns a position in the points of the object's parent, as its localPosition is given, into a
	/// world position.
	/// </summary>
	public static Vector3 GetPositionInGlobalPoints(this GameObject go, Vector3 localPosition)
	{
		Transform parent = go.transform.parent;
		return parent == null ? localPosition : parent.TransformPoint(localPosition);
	}

	public static Vector3 GetTotalScale(this GameObject go)
	{
		return go.transform.lossyScale;
	}
}
