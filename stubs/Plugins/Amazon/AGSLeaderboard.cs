// Stand-in of the Amazon GameCircle SDK: a leaderboard as set up in the store console.
public class AGSLeaderboard
{
	public string id;
	public string name;
}
