// Stand-in of the Amazon GameCircle SDK: leaderboard scope (one local player, so every scope answers alike).
public enum LeaderboardScope
{
	FriendsAllTime
}
