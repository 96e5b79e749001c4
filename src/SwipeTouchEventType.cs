/// <summary>
/// Phases of a swipe: start, progress and end.
/// </summary>
public enum SwipeTouchEventType
{
	START,
	PROGRESS,
	END,
}
