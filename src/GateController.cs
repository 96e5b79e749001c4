/*
 * Moves a row of gate blocks sideways on each MoveGateEvent. Every LateUpdate it also hit-tests
 * the spawn pool's taken creeps against the gate line. Which creep columns can hit depends on the
 * gate's current side, and each hit is reported to the matching block and to every listener.
 * Nothing moves or hits until Lock(false) is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GateController : MonoBehaviour
{
    public List<GateBlock> GateBlocks;

    public Vector3 MovingVector;

    public SoundType Sound = SoundType.None;

    public List<InterfaceProvider> Listeners;

    public SpawnController SpawnController;

    private bool locked = true;

    private bool moved = false;

    private void Awake()
    {
        StandardEventsModels.LoadSubscriptionModel(this.gameObject, SubscriptionModel.AWAKE_DESTROY,
            (new GlobalGameEventListener<MoveGateEvent>(onMoveGate)));

        // The vertical position is scaled by the base-to-current layout ratio: with 0.5 and 0.625,
        // y is multiplied by 0.8.
        float shift = App.BaseLayoutRatio / App.LayoutRatio;
        var localPosition = this.gameObject.transform.localPosition;
        localPosition.y *= shift;
        this.gameObject.transform.localPosition = localPosition;
    }

    private void Start()
    {
        // Sorting by x makes index XNum / 2 in LateUpdate the block for that pair of columns, left
        // to right.
        GateBlocks.Sort((i, j) => i.transform.localPosition.x.CompareTo(j.transform.localPosition.x));
    }

    private void LateUpdate()
    {
        if (locked)
        {
            return;
        }
        // The first block's y serves as the gate line for every creep.
        var gateBlock = GateBlocks[0];
        this.SpawnController.CreepPool.ForeachTaken(creep =>
        {
            var worldCreepExtents = creep.gameObject.GetShiftInGlobalPoints(creep.transform.localScale);
            var creepPosition = creep.transform.position;
            // Skips creeps in even columns while moved is true and in odd columns while it is
            // false. It also skips any creep whose vertical span does not strictly straddle the
            // gate line. XNum 0 and 1 map to block 0, and 2 and 3 to block 1.
            if (creep.XNum % 2 == 0 == moved
                || creepPosition.y + worldCreepExtents.y / 2 <= gateBlock.transform.position.y
                || creep.transform.position.y - worldCreepExtents.y / 2 >= gateBlock.transform.position.y)
            {
                return;
            }
            GateBlocks[creep.XNum / 2].OnHit(creep);
            OnHit(creep);
        });
    }

    /// <summary>
    /// Toggles the blocks between two positions: the vector is added when not moved and subtracted
    /// when moved.
    /// </summary>
    private void onMoveGate(MoveGateEvent e)
    {
        if (locked)
            return;
		            
        SoundHelper.PlaySound(UIAudioPlayer.Instance, Sound);
        foreach (var gateBlock in GateBlocks)
        {
            gateBlock.transform.localPosition += moved ? -MovingVector : MovingVector;
        }

        moved = !moved;
    }

    public void Lock(bool state)
    {
        locked = state;
    }

    /// <summary>
    /// Null creeps are ignored; each listener is resolved to IGateListener on every call.
    /// </summary>
    public void OnPassed(Creep creep)
    {
        if (null == creep)
        {
            return;
        }

        foreach (var listener in Listeners)
        {
            listener.Get<IGateListener>().OnPassed(creep);
        }
    }

    public void OnHit(Creep creep)
    {
        if (null == creep)
        {
            return;
        }

        foreach (var listener in Listeners)
        {
            listener.Get<IGateListener>().OnHit(creep);
        }
    }

    public void PrepareGame()
    {
        foreach (var gateBlock in GateBlocks)
        {
            gateBlock.PrepareGame();
        }
    }
}
