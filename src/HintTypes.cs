/// <summary>
/// Resource paths of the hint prefabs; HintManager uses a hint type string both as the
/// Resources.Load path and as its cache key.
/// </summary>
public class HintTypes {
	public const string UpgradeHint = "Prefabs/Common/Hint/Implements/UpgradeHint/UpgradeHint";
	public const string AchievementHint = "Prefabs/Common/Hint/Implements/AchievementHint/AchievementHint";
	public const string AbilityHint = "Prefabs/Common/Hint/Implements/AbilityHint/AbilityHint";
	public const string StatHint = "Prefabs/Common/Hint/Implements/StatHint/StatHint";
	public const string ItemHint = "Prefabs/Common/Hint/Implements/ItemHint/ItemHint";
	public const string BuffHint = "Prefabs/Common/Hint/Implements/BuffHint/BuffHint";
}
