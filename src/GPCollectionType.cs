/// <summary>
/// Leaderboard scope; unlike GCCollectionType, GLOBAL is 0 and FRIENDS is 1.
/// </summary>
public enum GPCollectionType
{
	GLOBAL = 0,
	FRIENDS = 1,
}
