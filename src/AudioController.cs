/*
 * Plays music layouts and one-shot clips through a pool of reusable audio sources. Init creates
 * thirty pooled sources and one instance of each layout prefab found under
 * Resources/Audio/Music/Layouts, keyed by name. One layout at a time is tracked as current:
 * PlayLayout stops the others before starting a new one, and CrossfadeLayout fades between them. A
 * clip coroutine takes a source from the pool, plays it, waits on SyncCode and then returns the
 * source. The global volume factor is copied to each source when it is taken and pushed to the
 * sources in use when it changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;


public class AudioController : Singleton<AudioController>
{
    /// <summary>
    /// Created by Init as the parent of all pooled sources and the holder of the AudioListener.
    /// </summary>
    private GameObject audioPullRoot;
    private GameObject audioLayoutsRoot;
    private readonly Dictionary<string, AudioLayout> layouts = new Dictionary<string, AudioLayout>();
    private string currentLayoutName = string.Empty;
    private readonly List<DravonexAudioSource> sources = new List<DravonexAudioSource>();
    /// <summary>
    /// Idle sources: TakeSource moves them to sourcesInUse and ReturnSource moves them back, while
    /// sources keeps every source ever created.
    /// </summary>
    private readonly List<DravonexAudioSource> sourcesPool = new List<DravonexAudioSource>();
	private readonly List<DravonexAudioSource> sourcesInUse = new List<DravonexAudioSource>();
    private float volumeAdjusting = 1.0f;
	
    protected AudioController()
    {
    }

    public void DoNothing()
    { }

    /// <summary>
    /// The parameter is the parent object; the field of the same name is set to a new child created
    /// under it.
    /// </summary>
    protected override void Init(GameObject audioPullRoot)
    {
        this.audioPullRoot = new GameObject("AudioPullRoot");
        this.audioPullRoot.transform.parent = audioPullRoot.transform;
        this.audioPullRoot.AddComponent<AudioListener>();

        // Fills the pool up front; TakeSource creates more on demand once all thirty are in use.
        for (int i = 0; i < 30; i++)
        {
            createNewSource();
        }

        audioLayoutsRoot = new GameObject("AudioLayoutsRoot");
        audioLayoutsRoot.transform.parent = audioPullRoot.transform;

        var res = Resources.LoadAll("Audio/Music/Layouts");
        AudioLayout layout = null;
        for (int i = 0; i < res.Length; ++i)
        {
            // Each layout is named after its Name property and keyed by that name, so two layouts
            // with the same Name make Dictionary.Add throw.
            layout = ((GameObject)Instantiate(res[i])).GetComponent<AudioLayout>();
            layout.gameObject.name = layout.Name;
            layout.transform.parent = audioLayoutsRoot.transform;
            layout.UnloadStreamedData();
            layouts.Add(layout.name, layout);
        }
    }

    private void createNewSource()
    {
        // Names use the running total, e.g. the thirty-first source is AudioSource30.
        GameObject go = new GameObject("AudioSource" + sources.Count);
        AudioSource s = go.AddComponent<AudioSource>();
        go.transform.parent = audioPullRoot.transform;
        s.playOnAwake = false;
        DravonexAudioSource dravonexAs = go.AddComponent<DravonexAudioSource>();
        // Init caches the AudioSource added just above; the wrapper reaches it only through that
        // call.
        dravonexAs.Init();
        go.SetActive(true);
        sourcesPool.Add(dravonexAs);
		sources.Add(dravonexAs);
    }

    public void PlayLayout(string name)
    {
        if (layouts.ContainsKey(name))
        {
            // Asking for the current layout again does nothing. A different layout stops
            // everything first, but nothing is stopped while no layout has been current yet.
            if (name != currentLayoutName)
            {
                if (currentLayoutName != string.Empty)
                {
                    StopAll();
                }
                layouts[name].Play();
                currentLayoutName = name;
            }
        }
        else
        {
            Singleton<DebugController>.Instance.LogError("PlayLayout error were is no " + name + " layout");
        }
    }

    public void PauseAll()
    {
        foreach (var layout in layouts)
        {
            layout.Value.Pause();
        }
    }

    /// <summary>
    /// Stops only the layouts that are playing or paused.
    /// </summary>
    public void StopAll()
    {
        foreach (var layout in layouts)
        {
            if (layout.Value.IsPaused() || layout.Value.IsPlaying())
            {
                layout.Value.Stop();
            }
        }
    }

    /// <summary>
    /// Resumes paused layouts by calling Play on them.
    /// </summary>
    public void ContinueAll()
    {
        foreach (var layout in layouts)
        {
            if (layout.Value.IsPaused())
            {
                layout.Value.Play();
            }
        }
    }
    public void PauseLayout(string name)
    {
        if (layouts.ContainsKey(name))
        {
            layouts[name].Pause();
        }
        else
        {
            Singleton<DebugController>.Instance.LogError("PauseLayout error were is no " + name + " layout");
        }
    }

    public void CrossfadeLayout(string name)
    {
        if (layouts.ContainsKey(name))
        {
            // The old layout fades out while the new one fades in; with no current layout only the
            // fade-in runs.
            if (name != currentLayoutName)
            {
                if (currentLayoutName != string.Empty)
                {
                    layouts[currentLayoutName].FadeOut();
                    layouts[name].FadeIn();
                }
                else
                {
                    currentLayoutName = name;
                    layouts[name].FadeIn();
                }
                currentLayoutName = name;
            }
        }
        else
        {
            Singleton<DebugController>.Instance.LogError("PlayLayout error there is no " + name + " layout");
        }
    }

    public void StopLayout(string name)
    {
        if (layouts.ContainsKey(name))
        {
            layouts[name].Stop();
        }
        else
        {
            Singleton<DebugController>.Instance.LogError("StopLayout error there is no " + name + " layout");
        }
    }

    /// <summary>
    /// Returns the coroutine, so a caller can yield on it until the clip has finished and the
    /// source is back in the pool.
    /// </summary>
    public Coroutine PlayClip(AudioClip clip, float volume)
    {
        return StartCoroutine(playSound(clip, volume));
    }

    public void PlayClipDelayed(AudioClip clip, float volume, float delay)
    {
        StartCoroutine(playSoundDelayed(clip, volume, delay));
    }

    IEnumerator playSoundDelayed(AudioClip clip, float volume, float delay)
    {
        // A zero or negative delay starts at once, without waiting a frame.
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        DravonexAudioSource source = TakeSource();
        source.Clip = clip;
        source.Volume = volume;
        source.Play();

        // Waits through SyncCode with the source as the operation; its IsComplete turns true once
        // the clip is no longer playing.
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(source);

        source.Stop();
        ReturnSource(source);
    }

    IEnumerator playSound(AudioClip clip, float volume)
    {

        DravonexAudioSource source = TakeSource();
        source.Clip = clip;
        source.Volume = volume;
        source.Play();
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(source);
        source.Stop();
        ReturnSource(source);
    }

    public DravonexAudioSource TakeSource()
    {

        // Grows the pool when it is empty, so a caller always gets a source.
        if (sourcesPool.Count == 0)
        {
            createNewSource();
        }
        sourcesInUse.Add(sourcesPool[0]);
        sourcesPool.RemoveAt(0);
        // Resets the per-clip volume to 1 before applying the global factor, so a reused source
        // drops an earlier clip's volume; e.g. a factor of 0.8 gives 0.8 until the caller sets
        // Volume.
        sourcesInUse[sourcesInUse.Count - 1].Volume = 1f;
        sourcesInUse[sourcesInUse.Count - 1].VolumeAdjusting = VolumeAdjusting;
        return sourcesInUse[sourcesInUse.Count - 1];
    }

    public void ReturnSource(DravonexAudioSource source)
    {
        // A source that is not in use is ignored, so returning one twice does not put it in the
        // pool twice.
        for (int i = 0; i < sourcesInUse.Count; ++i)
        {
            if (sourcesInUse[i] == source)
            {
                sourcesPool.Add(sourcesInUse[i]);
                sourcesInUse.RemoveAt(i);
                break;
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
            // Idle pooled sources are not updated here; TakeSource gives each the current factor
            // when it is taken.
            foreach (var source in this.sourcesInUse)
            {
                source.VolumeAdjusting = value;
            }
            this.volumeAdjusting = value;
        }
    }
}
