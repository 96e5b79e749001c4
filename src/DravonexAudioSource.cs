/*
 * Wraps a Unity AudioSource so it can be pooled and waited on: the played volume is the clip
 * volume times a global adjustment factor, and IsComplete reports when playback has ended. Init
 * must run first to find the AudioSource on the same object, since most members use it without a
 * null check.
 */
using Dravonex;
using UnityEngine;
public class DravonexAudioSource : MonoBehaviour, ISyncOperation
{
    private AudioSource source = null;
    private float volume;
    private float volumeAdjusting = 1.0f;
    public AudioSource Source
    {
        get
        {
            return this.source;
        } 
    }

    public AudioClip Clip
    {
        get
        {
            return this.source.clip;
        } 
        set
        {
            this.source.clip = value;
        }
    }

    public string ClipName
    {
        get
        {
            return this.source.clip.name;
        } 
    }

    public float Volume
    {
        get
        {
            return this.volume;
        }
        set
        {
            this.volume = value;
            if (this.source != null)
            {
                // Both setters recompute the product, e.g. Volume 0.5 with an adjustment of 0.8
                // gives 0.4.
                this.source.volume = this.volume * this.volumeAdjusting;
            }
        }
    }

    public float VolumeAdjusting
    {
        get
        {
            return this.volumeAdjusting;
        }
        set
        {
            this.volumeAdjusting = value;
            if (this.source != null)
            {
                this.source.volume = this.volume * this.volumeAdjusting;
            }
        }
    }
    
    public void Play()
    {
        // Restarts from the beginning when the clip is already playing.
        if (Source.isPlaying)
        {
            Stop();
        }
        this.source.Play();
    }
    public void Stop()
    {
        if (this.source != null)
        {
            this.source.Stop();
        }
    }
    public void Pause()
    {
        this.source.Pause();
    }
    public bool IsComplete()
    {
        // False without a source or clip, so a source that never got a clip is not reported as
        // done.
        return this.source != null && this.source.clip != null && !this.source.isPlaying;
    }
    public void Init()
    {
        if (this.source != null)
        {
            return;
        }
        this.source = gameObject.GetComponent<AudioSource>();
    }
    public float GetPlayBackTimeLeft()
    {
        // Seconds left, e.g. a 10 second clip at 3.5 seconds gives 6.5.
        return this.source.clip.length - this.source.time;
    }
}
