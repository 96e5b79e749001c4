/// <summary>
/// Units of a position or offset handed to TweenPerformer: local points of the object's parent,
/// global (world) points, or screen pixels.
/// </summary>
public enum TweenContext
{
	LocalPoint,
	GlobalPoint,
	ScreenPixels,
}
