/*
 * Holds a swipe event's phase, direction and delta, with helpers that classify the delta as
 * horizontal or vertical. Constructors given no direction or delta default to NONE and a zero
 * vector.
 */
using System;
using UnityEngine;

public class SwipeAreaEvent : AreaGameEvent
{
    private SwipeTouchEventType type;
    private SwipeTouchEventDirection direction;
    private Vector2 deltaPosition;

    public SwipeAreaEvent(string eventArea, SwipeTouchEventType type)
        : base(eventArea)
    {
        this.type = type;
        direction = SwipeTouchEventDirection.NONE;
        deltaPosition = new Vector2(0, 0);
    }

    public SwipeAreaEvent(string eventArea, SwipeTouchEventType type, SwipeTouchEventDirection direction)
        : base(eventArea)
    {
        this.type = type;
        this.direction = direction;
        deltaPosition = new Vector2(0, 0);
    }

    public SwipeAreaEvent(string eventArea, SwipeTouchEventType type, SwipeTouchEventDirection direction, Vector2 delta)
        : base(eventArea)
    {
        this.type = type;
        this.direction = direction;
        deltaPosition = delta;
    }

    public Vector2 GetDelta()
    {
        return deltaPosition;
    }

    public SwipeTouchEventType GetState()
    {
        return type;
    }

    public SwipeTouchEventDirection GetDirection()
    {
        return direction;
    }

    public bool IsHorizontal()
    {
        // Ties, including a zero delta, count as vertical because IsVertical uses >=.
        return Math.Abs(deltaPosition.x) > Math.Abs(deltaPosition.y);
    }

    public bool IsVertical()
    {
        return Math.Abs(deltaPosition.y) >= Math.Abs(deltaPosition.x);
    }

    public bool IsHorizontal(float factor)
    {
        // Ratio test: delta (6,2) gives 3, so IsHorizontal(2) is true. A zero y makes the ratio
        // infinite for any nonzero x, and 0/0 gives NaN, which fails every comparison.
        return Math.Abs(deltaPosition.x) / Math.Abs(deltaPosition.y) > factor;
    }

    public bool IsVertical(float factor)
    {
        return Math.Abs(deltaPosition.y) / Math.Abs(deltaPosition.x) >= factor;
    }
}
