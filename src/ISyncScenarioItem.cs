/*
 * One step of a SyncScenario: it can be played, stopped and paused, and reports completion.
 */
using Dravonex;

public interface ISyncScenarioItem : ISyncOperation
{
	void Play();
	void Stop();
	void Pause();
}
