/*
 * Plays its items one after another: Play starts a coroutine on the SyncCode singleton that plays
 * each item once the one before it is complete, and the scenario is complete when it is not
 * running. Stop stops the current item and ends the scenario. Interrupt does the same, except that
 * an item refusing interruption runs to its end first and nothing after it is played. The stop
 * callback hears of every end: force is false when the items ran out, true when stopped or
 * interrupted. The complete callback that Initialize takes is left null by every caller and unused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;

public class SyncScenario : ISyncOperation, ISyncScenarioItem
{
	private IList<ISyncScenarioItem> items;
	private Action<SyncScenario, bool> onStopped;

	private int current;
	private bool interrupted;
	private IEnumerator playing;

	/// <summary>
	/// For subclasses, which pass their items to Initialize.
	/// </summary>
	protected SyncScenario()
	{
	}

	public SyncScenario(IList<ISyncScenarioItem> items)
	{
		Initialize(items, null, null);
	}

	public SyncScenario(params ISyncScenarioItem[] items) : this((IList<ISyncScenarioItem>)items)
	{
	}

	public SyncScenario(IList<ISyncScenarioItem> items, Action<SyncScenario, bool> onStopped)
	{
		Initialize(items, onStopped, null);
	}

	protected void Initialize(IList<ISyncScenarioItem> items, Action<SyncScenario, bool> onStopped, Action<SyncScenario> onCompleted)
	{
		this.items = items;
		this.onStopped = onStopped;
	}

	#region ISyncScenarioItem

	/// <summary>
	/// A scenario that is not running, before Play or after its end, counts as complete.
	/// </summary>
	public bool IsComplete()
	{
		return playing == null;
	}

	/// <summary>
	/// Starts from the first item; while running, plays the current item again, which resumes it
	/// after Pause.
	/// </summary>
	public void Play()
	{
		if (playing != null)
		{
			items[current].Play();
			return;
		}

		interrupted = false;
		playing = playItems();
		Singleton<SyncCode>.Instance.StartCoroutine(playing);
	}

	public void Stop()
	{
		if (playing == null)
		{
			return;
		}

		if (Singleton<SyncCode>.Instance != null)
		{
			Singleton<SyncCode>.Instance.StopCoroutine(playing);
		}
		if (!items[current].IsComplete())
		{
			items[current].Stop();
		}
		finish(true);
	}

	public void Pause()
	{
		if (playing != null)
		{
			items[current].Pause();
		}
	}

	#endregion

	public void Interrupt()
	{
		if (playing == null)
		{
			return;
		}

		ISyncScenarioInterruptable item = items[current] as ISyncScenarioInterruptable;
		if (item != null && !item.IsCanBeInterrupted())
		{
			interrupted = true;
		}
		else
		{
			Stop();
		}
	}

	private IEnumerator playItems()
	{
		for (current = 0; current < items.Count && !interrupted; current++)
		{
			items[current].Play();
			while (!items[current].IsComplete())
			{
				yield return null;
			}
		}
		finish(interrupted);
	}

	private void finish(bool force)
	{
		playing = null;
		if (onStopped != null)
		{
			onStopped(this, force);
		}
	}
}
