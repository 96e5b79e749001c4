/// <summary>
/// Popup look: PRIMARY or SECONDARY border ornaments.
/// </summary>
public enum PopupStyle
{
	PRIMARY,
	SECONDARY,
}
