/// <summary>
/// Directions the tutorial hand cursor can point in.
/// </summary>
public enum HandCursorDirectionType
{
	RIGHT_TOP,
	RIGHT,
	RIGHT_BOTTOM,
	LEFT_TOP,
	LEFT,
	LEFT_BOTTOM,
	TOP,
	BOTTOM,
}
