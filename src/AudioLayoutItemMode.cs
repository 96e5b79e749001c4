/// <summary>
/// Two selection modes for audio items: Random or RandomWithoutRepeat.
/// </summary>
public enum AudioLayoutItemMode
{
	Random,
	RandomWithoutRepeat,
}
