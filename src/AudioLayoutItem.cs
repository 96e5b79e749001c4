/*
 * One music slot that plays clips from AudioClips on sources borrowed from AudioController, with
 * its own linear fade. The heard volume is sourceVolume times itemVolume. Process steps
 * sourceVolume as the fade envelope, and the owning layout sets itemVolume. A source is held from
 * Play or FadeIn until Stop, a finished fade-down or its replacement. It is always stopped and
 * returned to the pool when let go.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Object = UnityEngine.Object;

[Serializable]
public class AudioLayoutItem
{
    public List<AudioClip> AudioClips;
    /// <summary>
    /// RandomWithoutRepeat draws from a shrinking set, so each clip plays once per round; Random
    /// may pick the same clip twice running.
    /// </summary>
    public AudioLayoutItemMode Mode = AudioLayoutItemMode.RandomWithoutRepeat;

    private DravonexAudioSource source;
    private float sourceVolume;
    private float itemVolume = 1;
    private float fadeDirection;
    private bool paused;

    /// <summary>
    /// Indexes not yet played in the current RandomWithoutRepeat round; refilled with every index
    /// once empty.
    /// </summary>
    private List<int> availableIndexes = new List<int>();

    public float Volume
    {
        get
        {
            return itemVolume;
        }
        set
        {
            itemVolume = value;
            if (source != null)
            {
                // Applies the new level at once; with no source the value is stored and used when
                // the next source starts.
                source.Volume = sourceVolume * itemVolume;
            }
        }
    }

    public void UnloadStreamedData()
    {
        for (int i = 0; i < AudioClips.Count; i++)
        {
            Resources.UnloadAsset(AudioClips[i]);
        }
    }

    public void Play()
    {
        if (!paused)
        {
            // Any previous source is returned before a new one is taken, so an item never holds
            // two pool slots.
            releaseSource();

            source = Singleton<AudioController>.Instance.TakeSource();
            source.Clip = chooseAudio();
            sourceVolume = 1;
            source.Volume = sourceVolume * itemVolume;

            source.Play();
        }
        else
        {
            // paused is only set while a source exists, so this branch resumes that same source.
            source.Play();
            paused = false;
        }
    }

    public void Pause()
    {
        if (source != null)
        {
            source.Pause();
            paused = true;
        }
    }

    public void Stop()
    {
        releaseSource();

        // Resets levels so the next Play starts at full volume with no fade.
        itemVolume = 1;
        sourceVolume = 0;
        fadeDirection = 0;
        paused = false;
    }

    public void FadeIn()
    {
        if (!paused)
        {
            releaseSource();

            source = Singleton<AudioController>.Instance.TakeSource();
            source.Clip = chooseAudio();
            // The new clip starts silent; Process then raises sourceVolume toward 1.
            sourceVolume = 0;
            source.Volume = sourceVolume * itemVolume;
            
            source.Play();

            fadeDirection = 1;
        }
        else
        {
            source.Play();
            paused = false;
        }
    }

    public void FadeOut()
    {
        if (!paused)
        {
            if (source != null)
            {
                source.Volume = sourceVolume * itemVolume;
                // Ramps down from the current level; when Process takes it below 0 it calls Stop,
                // which returns the source and makes IsPlaying false.
                fadeDirection = -1;
            }
        }
        else
        {
            source.Play();
            paused = false;
        }
    }

    public bool IsPlaying()
    {
        return source != null && source.Source.isPlaying;
    }

    public bool IsEndingUp()
    {
        // True during the clip's last five seconds; leaving out items already fading down keeps
        // the layout from starting a second successor.
        return source != null && source.Clip != null && source.Source.time > source.Clip.length - 5 && fadeDirection != -1;
    }

    public void Process(float delta)
    {
        if (source != null && !paused)
        {
            if (fadeDirection != 0)
            {
                // Example: sourceVolume 0.3, fadeDirection 1 and delta 0.004 give 0.304.
                float newVolume = sourceVolume + fadeDirection * delta;

                if (newVolume >= 0 && newVolume <= 1)
                {
                    sourceVolume = newVolume;
                }
                else
                {
                    if (newVolume < 0)
                    {
                        newVolume = 0;
                        sourceVolume = newVolume;
                        // Stop releases the source, so the method returns before the final Volume
                        // write.
                        Stop();
                        return;
                    }
                    if (newVolume > 1)
                    {
                        newVolume = 1;
                    }

                    sourceVolume = newVolume;
                    fadeDirection = 0;
                }
            }

            source.Volume = sourceVolume * itemVolume;
        }
    }

    private void releaseSource()
    {
        if (source != null)
        {
            // Stopping and clearing the clip before returning it keeps the pooled source silent
            // for its next user.
            source.Stop();
            source.Clip = null;
            Singleton<AudioController>.Instance.ReturnSource(source);
            source = null;
        }
    }

    private AudioClip chooseAudio()
    {
        // Needs at least one entry in AudioClips.
        if (Mode == AudioLayoutItemMode.Random)
        {
            int index = UnityEngine.Random.Range(0, AudioClips.Count);
            return AudioClips[index];
        }
        else
        {
            if (availableIndexes.Count == 0)
            {
                for (int i = 0; i < AudioClips.Count; i++)
                {
                    availableIndexes.Add(i);
                }
            }

            int index = UnityEngine.Random.Range(0, availableIndexes.Count);
            int clipIndex = availableIndexes[index];
            availableIndexes.RemoveAt(index);

            return AudioClips[clipIndex];
        }
    }
}
