// Stand-in of the Amazon GameCircle SDK: answer to a one-player score request.
public class AGSRequestScoreForPlayerResponse : AGSRequestResponse
{
	public string playerId;
	public int rank;
	public long score;
}
