/// <summary>
/// Whether a toggle widget starts switched off or on.
/// </summary>
public enum ToggleInitializeStateType
{
	DISABLE,
	ENABLE,
}
