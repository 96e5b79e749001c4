/*
 * Pool of audio sources for general playback, 30 slots by default. Passing false lets the base
 * class deactivate free slots and activate taken ones. Each new slot is parented, initialized and
 * stopped, and every take stops it again so no leftover playback remains.
 */
using UnityEngine;

public class AudioPullController : DravonexPullController<DravonexAudioSource>
{
    public int InitiallPollSize = 30;
    
    public AudioPullController() : base(false) { }

    public override int GetInitialPullSize()
    {
        return InitiallPollSize;
    }

    protected override void onSlotCreate(DravonexAudioSource slot)
    {
        slot.transform.parent = SlotsContainer.transform;
        slot.Init();
        slot.Stop();
    }

    protected override void onAfterTake(DravonexAudioSource slot)
    {
        slot.Stop();
    }

    protected override void onBeforeRelease(DravonexAudioSource slot)
    {
    }

    protected override void onAfterRelease(DravonexAudioSource slot)
    {
    }
}
