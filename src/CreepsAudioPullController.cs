/*
 * Smaller pool of audio sources, 10 by default. Every take and every release stops the source,
 * restores volume 1 and sets its active state, so a slot never carries playback or volume from a
 * previous user.
 */
using UnityEngine;

public class CreepsAudioPullController : DravonexPullController<DravonexAudioSource>
{
    public int InitiallPollSize = 10;

    public CreepsAudioPullController() : base(false) { }

    public override int GetInitialPullSize()
    {
        return InitiallPollSize;
    }

    protected override void onSlotCreate(DravonexAudioSource slot)
    {
        slot.transform.parent = SlotsContainer.transform;
    }

    protected override void onAfterTake(DravonexAudioSource slot)
    {
        slot.Stop();
        slot.Volume = 1;
        slot.gameObject.SetActive(true);
    }

    protected override void onBeforeRelease(DravonexAudioSource slot)
    {
    }

    protected override void onAfterRelease(DravonexAudioSource slot)
    {
        slot.Stop();
        slot.Volume = 1;
        slot.gameObject.SetActive(false);
    }
}
