/// <summary>
/// Plus button size, from small to tall, with standard as 3.
/// </summary>
public enum AN_PlusBtnSize
{
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3,
}
