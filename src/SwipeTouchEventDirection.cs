/// <summary>
/// Direction of a swipe; NONE before any movement and OTHER for a diagonal one.
/// </summary>
public enum SwipeTouchEventDirection
{
	NONE,
	LEFT,
	RIGHT,
	UP,
	DOWN,
	OTHER,
}
