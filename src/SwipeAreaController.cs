/*
 * Turns drag and press messages on a touch area into swipe events raised through AreaEventManager.
 * The first drag of a gesture raises START, every drag raises PROGRESS with the scaled delta, and
 * the release raises END with the direction of the last drag. The swipe flag ties these together
 * and resets on release.
 */
using UnityEngine;

public abstract class SwipeAreaController : AreaTouchController
{
    bool swipe;
    SwipeTouchEventDirection lastDirection;

    void Awake()
    {
        swipe = false;
        lastDirection = SwipeTouchEventDirection.NONE;
    }

    void OnDrag(Vector2 deltaPosition)
    {
        deltaPosition = actualizeDeltaPosition(deltaPosition);

        if (!swipe)
        {
            // A gesture's first drag raises START and then PROGRESS, both with the same delta.
            swipe = true;
            AreaEventManager.Instance.Raise(
                new SwipeAreaEvent(GetTouchArea(), SwipeTouchEventType.START, getSwipeDirection(deltaPosition), deltaPosition));
        }

        AreaEventManager.Instance.Raise(
            new SwipeAreaEvent(GetTouchArea(), SwipeTouchEventType.PROGRESS, getSwipeDirection(deltaPosition), deltaPosition));

        lastDirection = getSwipeDirection(deltaPosition);
    }

    void OnPress(bool isDown)
    {
        // A press, or a release without any drag, raises nothing.
        if (swipe && !isDown)
        {
            swipe = false;
            AreaEventManager.Instance.Raise(new SwipeAreaEvent(GetTouchArea(), SwipeTouchEventType.END, lastDirection));
            lastDirection = SwipeTouchEventDirection.NONE;
        }
    }

    private SwipeTouchEventDirection getSwipeDirection(Vector2 deltaPosition)
    {
        if (deltaPosition.x == 0 && deltaPosition.y == 0)
            return SwipeTouchEventDirection.NONE;

        // The larger axis wins: (5,2) is RIGHT, (1,-4) is DOWN, and a tie such as (3,-3) is OTHER.
        if (Mathf.Abs(deltaPosition.x) > Mathf.Abs(deltaPosition.y))
        {
            return deltaPosition.x > 0 ? SwipeTouchEventDirection.RIGHT : SwipeTouchEventDirection.LEFT;
        }
        else if (Mathf.Abs(deltaPosition.y) > Mathf.Abs(deltaPosition.x))
        {
            return deltaPosition.y > 0 ? SwipeTouchEventDirection.UP : SwipeTouchEventDirection.DOWN;
        }
        else
        {
            return SwipeTouchEventDirection.OTHER;
        }
    }

    private Vector2 actualizeDeltaPosition(Vector2 deltaPosition)
    {
        // Deltas are scaled by the camera's orthographic size and App's adjustment factor before
        // any event sees them.
        return UICamera.currentCamera.orthographicSize * App.GetPixelSizeAdjustment() * new Vector2(deltaPosition.x, deltaPosition.y);
    }
}
