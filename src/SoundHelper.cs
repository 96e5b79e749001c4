/*
 * Lets callers play a UI sound by SoundType, passing its member name as the key.
 */
using UnityEngine;

public static class SoundHelper
{
    public static Coroutine PlaySound(this UIAudioPlayer audioPlayer, SoundType soundType) 
    {
        return audioPlayer.PlaySound(soundType.ToString());
    }
}
