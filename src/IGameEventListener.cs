/*
 * A subscription to game events that can be switched on and off.
 */
public interface IGameEventListener
{
	void StartListening();
	void StopListening();
}
