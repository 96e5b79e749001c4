// Stand-in of the Amazon GameCircle SDK: answer to the leaderboards request.
using System.Collections.Generic;

public class AGSRequestLeaderboardsResponse : AGSRequestResponse
{
	public List<AGSLeaderboard> leaderboards;
}
