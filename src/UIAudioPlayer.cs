/*
 * Lazily created single instance that maps sound names to SoundContexts and plays them through
 * AudioController.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAudioPlayer
{
    #region Singleton
    
    private static UIAudioPlayer instance;

    public static UIAudioPlayer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIAudioPlayer();
            }

            return instance;
        }
    }
    
    #endregion

    public bool Enable = true;

    private Dictionary<string, SoundContext> soundContexts = new Dictionary<string, SoundContext>();

    public void RegisterSound(string soundType, SoundContext context)
    {
        // Registering a name again replaces its earlier context.
        soundContexts[soundType] = context;
    }

    /// <summary>
    /// Returns null without playing when Enable is false or the name was never registered;
    /// otherwise returns the coroutine from PlayClip.
    /// </summary>
    public Coroutine PlaySound(string soundType)
    {
        if (Enable == false)
        {
            return null;
        }

        SoundContext context;
        if (soundContexts.TryGetValue(soundType, out context) == false)
        {
            return null;
        }

        return Singleton<AudioController>.Instance.PlayClip(context.AudioClip, context.Volume);
    }
}
