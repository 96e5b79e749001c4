/*
 * Binds a toggle to the AudioController volume: it reads as on when the volume magnitude exceeds
 * 0.0001, and setting it writes 1 for on or 0 for off.
 */
using UnityEngine;
using System;
using Dravonex;

public class UiAudioPlayerEnableController : CreckButtonWidget
{
    protected override bool Enable
    {
        get { return Math.Abs(Singleton<AudioController>.Instance.VolumeAdjusting) > 0.0001f; }
        set { Singleton<AudioController>.Instance.VolumeAdjusting = value ? 1 : 0; }
    }
}
