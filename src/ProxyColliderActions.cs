/// <summary>
/// Input a proxy collider forwards to its source (press, click, drag) and how a drag is held to
/// one axis, always or only at its start.
/// </summary>
public enum ProxyColliderActions
{
	PRESS,
	CLICK,
	DRAG,
	ONLY_HORIZONTAL,
	ONLY_VERTICAL,
	ONLY_HORIZONTAL_START_DRAG,
	ONLY_VERTICAL_START_DRAG,
}
