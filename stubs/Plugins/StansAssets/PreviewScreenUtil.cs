// Stand-in for Stan's Assets' PreviewScreenUtil: the screen rectangle, in pixels, that a unit-sized object
// covers at its world position and scale, seen through the main (orthographic) camera.
using UnityEngine;

public static class PreviewScreenUtil
{
	public static Rect getObjectBounds(GameObject go)
	{
		float width = 1f;
		float height = 1f;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			width *= t.localScale.x;
			height *= t.localScale.y;
		}
		Vector3 centre = go.transform.position;
		Vector3 origin = new Vector3(0f, 0f, 0f);
		float pixelsPerUnit = 1f;
		Camera camera = Camera.main;
		if (camera != null)
		{
			origin = camera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
			Vector3 right = camera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f));
			pixelsPerUnit = Screen.width / (right.x - origin.x);
		}
		return new Rect((centre.x - width / 2f - origin.x) * pixelsPerUnit, (centre.y - height / 2f - origin.y) * pixelsPerUnit,
			width * pixelsPerUnit, height * pixelsPerUnit);
	}
}
