// Stand-in of the Amazon GameCircle SDK: a ranked score on a leaderboard.
public class AGSScore
{
	public AGSPlayer player;
	public int rank;
	public long scoreValue;
}
