// Stand-in for the Android Native plugin (Google Play games): a player's score on a leaderboard.
public class GPScore
{
	private readonly string board;
	private readonly string player;
	private readonly long value;
	private readonly int place;

	public GPScore(string leaderboardId, string playerId, long score, int rank)
	{
		board = leaderboardId;
		player = playerId;
		value = score;
		place = rank;
	}

	public string leaderboardId
	{
		get { return board; }
	}

	public string playerId
	{
		get { return player; }
	}

	public long score
	{
		get { return value; }
	}

	public int rank
	{
		get { return place; }
	}
}
