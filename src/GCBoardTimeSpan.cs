/// <summary>
/// Leaderboard time range, with TODAY 0, WEEK 1 and ALL_TIME 2.
/// </summary>
public enum GCBoardTimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0,
}
