/*
 * Scenario step that says whether an interrupting scenario may cut it short.
 */
public interface ISyncScenarioInterruptable : ISyncScenarioItem
{
	bool IsCanBeInterrupted();
}
