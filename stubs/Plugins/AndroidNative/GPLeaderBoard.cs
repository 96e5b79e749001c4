// Stand-in for the Android Native plugin (Google Play games): a leaderboard that keeps each player's best
// score submitted in this run and ranks them, highest first.
using System.Collections.Generic;

public class GPLeaderBoard
{
	private readonly string boardId;
	private readonly Dictionary<string, long> best = new Dictionary<string, long>();

	public GPLeaderBoard(string id, string name)
	{
		boardId = id;
		Name = name;
	}

	public string id
	{
		get { return boardId; }
	}

	internal string Name { get; private set; }

	internal void Submit(string playerId, long score)
	{
		long current;
		if (!best.TryGetValue(playerId, out current) || score > current)
		{
			best[playerId] = score;
		}
	}

	public GPScore GetScoreByPlayerId(string playerId, GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		long score;
		if (!best.TryGetValue(playerId, out score)) return null;
		int rank = 1;
		foreach (long other in best.Values)
		{
			if (other > score) rank++;
		}
		return new GPScore(boardId, playerId, score, rank);
	}
}
