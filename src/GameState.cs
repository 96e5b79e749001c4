/// <summary>
/// State of a round of Creeps: prepared, started or ended.
/// </summary>
public enum GameState
{
	Prepare,
	Started,
	Ended,
}
