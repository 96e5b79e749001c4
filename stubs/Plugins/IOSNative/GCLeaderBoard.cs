// Stand-in for the iOS Native plugin (Game Center): a leaderboard that keeps each player's best score
// submitted in this run; a load fills GlobalCollection with them by rank, highest first.
using System.Collections.Generic;

public class GCLeaderBoard
{
	private readonly string boardId;
	private readonly Dictionary<string, long> best = new Dictionary<string, long>();
	private readonly GCScoresCollection global = new GCScoresCollection();

	public GCLeaderBoard(string id, string name)
	{
		boardId = id;
		Name = name;
	}

	public string id
	{
		get { return boardId; }
	}

	public GCScoresCollection GlobalCollection
	{
		get { return global; }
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

	internal GCScore Load(string playerId)
	{
		List<KeyValuePair<string, long>> ranked = new List<KeyValuePair<string, long>>(best);
		ranked.Sort((x, y) => y.Value.CompareTo(x.Value));
		global.AllTimeScores.Clear();
		GCScore found = null;
		for (int i = 0; i < ranked.Count; i++)
		{
			GCScore score = new GCScore(boardId, ranked[i].Key, ranked[i].Value.ToString(), i + 1);
			global.AllTimeScores[i + 1] = score;
			if (ranked[i].Key == playerId) found = score;
		}
		return found;
	}
}
