/// <summary>
/// Achievement visibility state: unlocked 0, revealed 1, hidden 2.
/// </summary>
public enum GPAchievementState
{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2,
}
