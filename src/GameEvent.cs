/*
 * Empty root type for all events; collections dispatch by its runtime type.
 */
using UnityEngine;

public class GameEvent
{
}
