/// <summary>
/// The corner or edge of a hint that is attached to the point it explains.
/// </summary>
public enum HintLinkAnchor
{
	LeftTop,
	LeftCenter,
	LeftBottom,
	RightTop,
	RightCenter,
	RightBottom,
	CenterTop,
	CenterBottom,
}
