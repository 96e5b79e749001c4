// Stand-in for the iOS Native plugin (Game Center): a player's score on a leaderboard.
public class GCScore
{
	private readonly string board;
	private readonly string player;
	private readonly string value;
	private readonly int place;

	public GCScore(string leaderboardId, string playerId, string score, int rank)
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

	public string score
	{
		get { return value; }
	}

	public int rank
	{
		get { return place; }
	}
}
