/// <summary>
/// Whether a shift-and-fade widget starts active or inactive.
/// </summary>
public enum ShiftAndFadeWidgetStateType
{
	ACTIVE,
	INACTIVE,
}
