/*
 * Base for events addressed to one named area, which is read through GetArea.
 */
using UnityEngine;

public class AreaGameEvent : GameEvent
{
    protected string Area;

    public AreaGameEvent(string area)
    {
        Area = area;
    }

    // Define area this event occured on.
    public string GetArea()
    {
        return Area;
    }
}
