/// <summary>
/// View actions SubsceneManager.UpdateView applies to subscene panels: animated show and fade,
/// instant enable and disable, and their _ALL_EXCEPT and _OTHERWISE variants.
/// </summary>
public enum SubsceneViewActionType
{
	SHOW,
	FADE,
	ENABLE,
	DISABLE,
	ENABLE_ALL_EXCEPT,
	DISABLE_ALL_EXCEPT,
	ENABLE_OTHERWISE_DISABLE,
	DISABLE_OTHERWISE_ENABLE,
	ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE,
	DISABLE_ALL_EXCEPT_OTHERWISE_ENABLE,
}
