/*
 * Moves an object to one of nine screen anchor points, optionally inset by a pixel offset, while
 * keeping its depth relative to the camera. The public overloads, for a GameObject or a Transform,
 * only fill in defaults of no offset and Camera.main, then pass everything to DoScreenPlacement.
 * DoScreenPlacement builds a screen-space point from Screen.width and Screen.height and converts
 * it to world space with the camera's ScreenToWorldPoint. The position is set once per call, so
 * nothing moves again until another call.
 */
using UnityEngine;

public static class ScreenPlacementExtension {
    public static void ScreenPlacement(
        this GameObject target,
        ScreenPosition position)
    {
        // These are the defaults the shorter overloads use: Vector2.zero places the object flush
        // with the anchor, and Camera.main is the camera tagged as main.
        target.transform.DoScreenPlacement(position,Vector2.zero,Camera.main);
    }
    public static void ScreenPlacement(
        this GameObject target,
        ScreenPosition position,
        Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position,Vector2.zero,renderingCamera);
    }
    public static void ScreenPlacement(
        this GameObject target,
        ScreenPosition position,
        Vector2 pixelsFromEdge)
    {
        target.transform.DoScreenPlacement(position,pixelsFromEdge,Camera.main);
    }
    public static void ScreenPlacement(
        this GameObject target,
        ScreenPosition position,
        Vector2 pixelsFromEdge,
        Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position,pixelsFromEdge,renderingCamera);
    }
    public static void ScreenPlacement(
        this Transform target,
        ScreenPosition position)
    {
        target.transform.DoScreenPlacement(position,Vector2.zero,Camera.main);
    }
    public static void ScreenPlacement(
        this Transform target,
        ScreenPosition position,
        Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position,Vector2.zero,renderingCamera);
    }
    public static void ScreenPlacement(
        this Transform target,
        ScreenPosition position,
        Vector2 pixelsFromEdge)
    {
        target.transform.DoScreenPlacement(position,pixelsFromEdge,Camera.main);
    }
    public static void ScreenPlacement(
        this Transform target,
        ScreenPosition position,
        Vector2 pixelsFromEdge,
        Camera renderingCamera)
    {
        target.transform.DoScreenPlacement(position,pixelsFromEdge,renderingCamera);
    }
    /// <summary>
    /// Screen coordinates start at the bottom-left, so top anchors subtract y from Screen.height
    /// and right anchors subtract x from Screen.width. Positive offsets therefore push inward from
    /// an edge, while at the horizontal middle x shifts right and at the vertical middle y shifts
    /// down.
    /// </summary>
    static void DoScreenPlacement(
        this Transform target,
        ScreenPosition position,
        Vector2 pixelsFromEdge,
        Camera renderingCamera)
    {
        Vector3 placement = Vector3.zero;
        // The depth passed to ScreenToWorldPoint is the z gap from camera to object, so with an
        // unrotated camera the result keeps the object's current z. For example, a camera at z -10
        // and an object at z 0 give a distance of 10.
        float distance = -renderingCamera.transform.position.z + target.position.z;
        switch (position)
        {
            case ScreenPosition.UpperLeft:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        pixelsFromEdge.x,
                        Screen.height - pixelsFromEdge.y,
                        distance));
                break;
            // Screen.width / 2 is integer division, so an odd width such as 1081 centres at pixel
            // 540.
            case ScreenPosition.UpperMiddle:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        Screen.width / 2 + pixelsFromEdge.x,
                        Screen.height - pixelsFromEdge.y,
                        distance));
                break;
            // Example: on an 800x600 screen with pixelsFromEdge (20, 10), this anchor resolves to
            // screen point (780, 590).
            case ScreenPosition.UpperRight:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        Screen.width - pixelsFromEdge.x,
                        Screen.height - pixelsFromEdge.y,
                        distance));
                break;
            case ScreenPosition.Left:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        pixelsFromEdge.x,
                        Screen.height / 2 - pixelsFromEdge.y,
                        distance));
                break;
            case ScreenPosition.Middle:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        Screen.width / 2 + pixelsFromEdge.x,
                        Screen.height / 2 - pixelsFromEdge.y,
                        distance));
                break;
            case ScreenPosition.Right:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        Screen.width - pixelsFromEdge.x,
                        Screen.height / 2 - pixelsFromEdge.y,
                        distance));
                break;
            case ScreenPosition.LowerLeft:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        pixelsFromEdge.x,
                        pixelsFromEdge.y,
                        distance));
                break;
            case ScreenPosition.LowerMiddle:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        Screen.width / 2 + pixelsFromEdge.x,
                        pixelsFromEdge.y,
                        distance));
                break;
            case ScreenPosition.LowerRight:
                placement = renderingCamera.ScreenToWorldPoint(
                    new Vector3(
                        Screen.width - pixelsFromEdge.x,
                        pixelsFromEdge.y,
                        distance));
                break;
        }
        // Any ScreenPosition not handled above leaves placement at Vector3.zero, which moves the
        // object to the world origin.
        target.transform.position = placement;
    }
}
