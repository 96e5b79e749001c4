/// <summary>
/// Network link state, either connected or disconnected.
/// </summary>
public enum ConnectionStatus
{
	Connected,
	Disconnected,
}
