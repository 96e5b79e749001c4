/// <summary>
/// Channels a DebugController message can be tagged with.
/// </summary>
public enum LogTag
{
	ScenarioItem,
	Storyline,
	StorylineCondition,
	StorylineCriterion,
	PopupMechanism,
}
