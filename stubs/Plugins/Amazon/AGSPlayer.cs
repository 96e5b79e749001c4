// Stand-in of the Amazon GameCircle SDK: a player.
public class AGSPlayer
{
	public string playerId;
	public string alias;
}
