/*
 * Binds a toggle to CreepsAudio volume: it reads as on above 0.00001 and writes 1 or 0.
 */
using UnityEngine;
using System;
using Dravonex;

public class CreepsAudioEnableController : CreckButtonWidget
{
    protected override bool Enable
    {
        get { return Math.Abs(CreepsAudio.Instance.VolumeAdjusting) > 0.00001f; }
        set { CreepsAudio.Instance.VolumeAdjusting = value ? 1 : 0; }
    }
}
