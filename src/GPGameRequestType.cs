/// <summary>
/// Game request kind, gift 1 or wish 2; no member has the value 0.
/// </summary>
public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2,
}
