/*
 * Configures a pool of Creep slots: new slots are scaled to StartSize and parked at StartPosition,
 * and released slots are stopped and parked there again.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class CreepPoolController : DravonexPullController<Creep>
{
	public int InitiallPollSize = 30;
	public Vector3 StartSize = new Vector3(64, 64, 31);
	public Vector3 StartPosition = new Vector3(0f, 5000f, 0);

	public CreepPoolController()
		: base(false)
	{
	}

	public override int GetInitialPullSize()
	{
		return InitiallPollSize;
	}


	protected override void onSlotCreate(Creep slot)
	{
		slot.transform.localScale = StartSize;
		slot.transform.localPosition = StartPosition;
	}

	protected override void onAfterTake(Creep slot)
	{
	}

	protected override void onBeforeRelease(Creep slot)
	{
		slot.StopMotion();
		slot.transform.localPosition = StartPosition;
	}

	protected override void onAfterRelease(Creep slot)
	{
	}

	public void ReleaseAll()
	{
		// The loop ends only when ReleaseSlot removes entries from takenIndexes, so it keeps
		// releasing whichever slot is currently first.
		while (takenIndexes.Count > 0)
		{
			ReleaseSlot(slotsPull[takenIndexes[0]]);
		}
	}

	public void ForeachTaken(Action<Creep> action)
	{
		foreach (int index in takenIndexes)
		{
			action(slotsPull[index]);
		}
	}
}
