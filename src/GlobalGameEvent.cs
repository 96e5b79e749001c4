/// <summary>
/// Marker base for events dispatched through GlobalEventManager rather than by area.
/// </summary>
public class GlobalGameEvent : GameEvent
{
}
