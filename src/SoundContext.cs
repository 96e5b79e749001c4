/*
 * Pairs a clip with the volume it is played at, as registered in UIAudioPlayer.
 */
using UnityEngine;

public struct SoundContext
{
    public readonly AudioClip AudioClip;
    public readonly float Volume;

    public SoundContext(AudioClip audioClip, float volume)
    {
        AudioClip = audioClip;
        Volume = volume;
    }
}
