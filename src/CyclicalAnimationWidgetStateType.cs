/// <summary>
/// Whether a cyclical animation widget is active or inactive.
/// </summary>
public enum CyclicalAnimationWidgetStateType
{
	ACTIVE,
	INACTIVE,
}
