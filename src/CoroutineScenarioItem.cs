/*
 * Scenario step that runs a coroutine on the SyncCode singleton and is complete once the coroutine
 * has ended or the step was stopped; before Play it is not complete, so waiting on it waits for
 * it to be played and finished. Pausing is not supported and only logs an error.
 */
using System.Collections;
using Dravonex;

public class CoroutineScenarioItem : ISyncOperation, ISyncScenarioInterruptable
{
	IEnumerator coroutine;
	IEnumerator process;
	bool isInterruptable;
	bool complete;

	public CoroutineScenarioItem(IEnumerator coroutine)
		: this(coroutine, true)
	{
	}

	public CoroutineScenarioItem(IEnumerator coroutine, bool isInterruptable)
	{
		complete = false;
		this.coroutine = coroutine;
		this.isInterruptable = isInterruptable;
	}

	#region ISyncScenarioItem

	public bool IsComplete()
	{
		return complete;
	}

	public void Play()
	{
		complete = false;
		process = run();
		Singleton<SyncCode>.Instance.StartCoroutine(process);
	}

	public void Stop()
	{
		if (process != null && Singleton<SyncCode>.Instance != null)
		{
			Singleton<SyncCode>.Instance.StopCoroutine(process);
		}
		complete = true;
	}

	public void Pause()
	{
		Singleton<DebugController>.Instance.LogError("Error! CoroutineScenarioItem.Pause() is not supported", LogTag.ScenarioItem);
	}

	#endregion

	#region ISyncScenarioInterruptable

	public bool IsCanBeInterrupted()
	{
		return isInterruptable;
	}

	#endregion

	/// <summary>
	/// Steps the given coroutine itself, passing on what it yields, so stopping this one stops both.
	/// </summary>
	IEnumerator run()
	{
		while (coroutine.MoveNext())
		{
			yield return coroutine.Current;
		}
		complete = true;
	}
}
