/*
 * Plays named looping tracks from the inspector Clips list. Each track borrows a source from the
 * pull pool and stays in playingClips until Stop returns the source. Each track name maps to at
 * most one source, so a repeated Play reuses it and only sets the volume. Pause keeps the slot
 * while Stop releases it. A shared volume multiplier is copied onto every source, both existing
 * and new.
 */
using System.Collections.Generic;
using UnityEngine;

// Sound source handler. Handles playback of audio clips
public class CreepsAudio : PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>
{
    // Set of tracks to be stored in inspector
    public List<AudioClip> Clips;
    public AudioPullController pull;

    /// <summary>
    /// Sources that currently hold a slot from pull, matched by clip name; paused sources stay in
    /// this list.
    /// </summary>
    private List<DravonexAudioSource> playingClips;

    private float volumeAdjusting = 1f;

    #region ISingletonIntializer implementation

    protected override void Init(GameObject root)
    {
        playingClips = new List<DravonexAudioSource>();
		Singleton<AudioController>.Instance.DoNothing();
    }

    #endregion

    #region Input Processing

    // Procces input from device
    void Update()
    {
        // Process input
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Keys A, S and D start the menu theme, fade it to silence over one second, and fade
            // it back to full volume over one second.
            Instance.Play("MenuTheme", 1);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            Instance.Animate("MenuTheme", 0, 1, EaseType.Linear);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            Instance.Animate("MenuTheme", 1, 1, EaseType.Linear);
        }
    }

    #endregion

    #region Controlling public methods

	// Plays specified track
	public void Play(string trackName, float volume)
	{
		var source = getPlayingSource (trackName);
		if(source == null)
		{
			var clip = getClipFromData(trackName);
			Singleton<DebugController>.Instance.LogWarning("Before check Play " + trackName);
			// An unknown name returns before a slot is taken, so the pool is not drawn from.
			if (clip == null)
			{
				return;
			}
			Singleton<DebugController>.Instance.LogWarning("After check Play " + trackName);
			source = pull.TakeSlot();

			source.Clip = clip;

			source.Source.loop = true;
			source.VolumeAdjusting = volumeAdjusting;
			playingClips.Add(source);
		}
		
		// Both new and already listed sources reach this point, so a second Play with the same
		// name only sets the volume and calls Play on the same source.
		source.Volume = volume;
		source.Play ();
	}

    // Pause playing clip
    public void Pause(string trackName)
    {
		var source = getPlayingSource (trackName);
		if (source != null) 
		{
			source.Pause ();
		}
    }

	public void Stop(string trackName)
	{
		var source = getPlayingSource(trackName);
		if (source == null)
		{
			return;
		}
		source.Stop();
		// Removing the source before releasing it keeps a pooled slot from being found by name
		// after it goes back to the pool.
		playingClips.Remove(source);
		pull.ReleaseSlot(source);
	}

	public AudioTween Animate(string trackName, float endVolume, float duration, EaseType ease, Callback callback = null)
	{
		var source = getPlayingSource(trackName);
		AudioTween tween = null;
		// A track that is not listed yields a null tween, so callers have to check the result.
		if (source != null)
		{
			tween = new AudioTween(source.transform, endVolume, duration, TweenPerformer.Ease[ease], callback);
		}
		return tween;
	}

    #endregion

    #region Inner

	/// <summary>
	/// Linear search by clip name, where the first match wins.
	/// </summary>
	DravonexAudioSource getPlayingSource(string name)
	{
		for (int i = 0; i < playingClips.Count; i++)
		{
			if (name == playingClips[i].ClipName)
			{
				return playingClips[i];
			}
		}
		return null;
	}

	AudioClip getClipFromData(string clipName)
	{
		for (int i = 0; i < Clips.Count; i++)
		{
			if (clipName == Clips[i].name)
			{
				return Clips[i];
			}
		}
		return null;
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
			// Listed sources are updated at once, and new sources pick the value up in Play.
			foreach(var source in playingClips)
			{
				source.VolumeAdjusting = this.volumeAdjusting;
			}	
		}
	}

    #endregion



	public class CreepsAudioSingletonPrefabPath : IPrefabPath
	{
		public string GetPrefabPath()
		{
			return "Prefabs/Common/AudioRoot";
		}
	}
}
