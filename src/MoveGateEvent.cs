/*
 * Event type with no data of its own beyond GlobalGameEvent.
 */
using Dravonex;
using UnityEngine;

public class MoveGateEvent : GlobalGameEvent
{
}
