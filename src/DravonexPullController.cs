/*
 * Generic pool for components of type T. Awake instantiates GetInitialPullSize copies of
 * SlotPrefab under SlotsContainer. A slot's position in slotsPull is its identity, and
 * takenIndexes lists the positions handed out, in take order. TakeSlot hands out the lowest free
 * position and ReleaseSlot frees it again. Unless withoutChangeActive is set, free slots are kept
 * inactive, and the four on… hooks let subclasses prepare slots at creation, take and release.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public abstract class DravonexPullController<T> : MonoBehaviour where T : MonoBehaviour
{
    public UnityEngine.GameObject SlotPrefab;
    public UnityEngine.GameObject SlotsContainer;
    /// <summary>
    /// Set only through the constructor; true leaves every slot's active state to subclasses.
    /// </summary>
    private readonly bool withoutChangeActive;

    protected List<T> slotsPull = new List<T>();
    protected List<int> takenIndexes = new List<int>();

    protected DravonexPullController(bool withoutChangeActive = false)
    {
        this.withoutChangeActive = withoutChangeActive;
    }

    public abstract int GetInitialPullSize();

    private void Awake()
    {
        // Without a prefab nothing is built, and Init can be called later.
        if (SlotPrefab != null)
        {
            Init(this.GetInitialPullSize());
        }
    }

    public void Init(int size)
    {
        for (int i = 0; i < size; i++)
        {
            GameObject slotObject = PrefabHelper.Instantiate(SlotPrefab, this.SlotsContainer);
            if (withoutChangeActive == false)
            {
                slotObject.SetActive(false);
            }
            // Appends the pool position, so the fourth slot's name ends with "_3".
            slotObject.name = string.Format("{0}_{1}", slotObject.name, i);
            T slot = slotObject.GetComponent<T>();

            if (null == slot)
            {
                Singleton<DebugController>.Instance.LogError("Error! DravonexPullController<" + typeof(T) + ">.Awake() - SlotPrefab don't has target slot controller.");
                // A prefab lacking T stops the loop, leaving the slots built so far in the pool.
                return;
            }

            this.onSlotCreate(slot);

            slotsPull.Add(slot);
        }
    }

    public T TakeSlot()
    {
        int index = this.takeIndex();
        if (index == -1)
        {
            return null;
        }
        takenIndexes.Add(index);

        if (withoutChangeActive == false)
        {
            slotsPull[index].gameObject.SetActive(true);
        }
        // onAfterTake runs after activation, so hooks see an active object.
        this.onAfterTake(slotsPull[index]);

        return slotsPull[index];
    }

    public void ReleaseSlot(T slot)
    {
        this.onBeforeRelease(slot);

        int index = slotsPull.IndexOf(slot);
        // IndexOf gives -1 for an object not in the pool, and removing -1 changes nothing.
        takenIndexes.Remove(index);
        if (withoutChangeActive == false)
        {
            slot.gameObject.SetActive(false);
        }

        this.onAfterRelease(slot);
    }

    public int GetPullSize()
    {
        // Counts against GetInitialPullSize rather than slotsPull.Count, so it assumes the pool
        // was built at that size; 30 with 4 taken gives 26.
        return this.GetInitialPullSize() - takenIndexes.Count;
    }

    protected virtual void onSlotCreate(T slot) {}
    protected virtual void onAfterTake(T slot) {}
    protected virtual void onBeforeRelease(T slot) {}
    protected virtual void onAfterRelease(T slot) {}

    protected List<T> getTakenSlots()
    {
        return this.getTakenSlots(false);
    }

    /// <summary>
    /// invert lists the most recently taken slot first.
    /// </summary>
    protected List<T> getTakenSlots(bool invert)
    {
        List<T> slots = new List<T>();
        if (invert)
        {
            for (int i = takenIndexes.Count - 1; i >= 0; i--)
            {
                int index = takenIndexes[i];
                slots.Add(slotsPull[index]);
            }
        }
        else
        {
            foreach (int index in takenIndexes)
            {
                slots.Add(slotsPull[index]);
            }
        }

        return slots;
    }

    private int takeIndex()
    {
        // Example: with positions 0 and 2 taken, returns 1.
        for (int i = 0; i < slotsPull.Count; i++)
        {
            if (takenIndexes.Contains(i) == false)
            {
                return i;
            }
        }

        // When every slot is taken, logs an error and returns -1, and TakeSlot gives null.
        Singleton<DebugController>.Instance.LogError("Error! DravonexPullController<" + typeof(T) + ">.TakeIndex() - don't have free objects! (pull size = " + this.GetInitialPullSize() + ")");
        return -1;
    }
}
