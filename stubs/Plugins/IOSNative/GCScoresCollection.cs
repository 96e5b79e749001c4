// Stand-in for the iOS Native plugin (Game Center): a leaderboard's loaded scores by rank.
using System.Collections.Generic;

public class GCScoresCollection
{
	private readonly Dictionary<int, GCScore> allTime = new Dictionary<int, GCScore>();

	public Dictionary<int, GCScore> AllTimeScores
	{
		get { return allTime; }
	}
}
