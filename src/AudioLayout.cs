/*
 * Plays a sequence of AudioLayoutItems as background music, crossfading from each item into the
 * next as it nears its end. Update drives processLayout every frame. Each pass drops finished
 * items, starts successors, steps the layout-wide fade and then lets each active item advance its
 * own fade. Play, Stop, Pause, FadeIn and FadeOut change the shared list of active items and the
 * fade state that processLayout reads.
 */
using System.Collections.Generic;

using UnityEngine;

public class AudioLayout : MonoBehaviour
{
    /// <summary>
    /// Ceiling applied to items during a layout fade: a layout volume of 1 reaches the items as
    /// 0.55.
    /// </summary>
    private const float musicVolumeLevel = 0.55f;

    public string Name;
    public bool IsLooping;
    public AudioLayoutItem[] LayoutItems;

    /// <summary>
    /// Indexes into LayoutItems of the items currently sounding, in the order they started; it
    /// holds two entries while a crossfade runs.
    /// </summary>
    private List<int> usedItemNumbers;
    /// <summary>
    /// +1 ramps layout volume up, -1 ramps it down to silence and then stops, 0 means no layout
    /// fade.
    /// </summary>
    private float fadeDirection;
    private bool paused;
    private float volume = 1;

    void Awake()
    {
        usedItemNumbers = new List<int>();
    }

    void Update()
    {
        // Dividing by 5 means a full 0-to-1 ramp needs DeltaTime to add up to 5.
        processLayout(DravonexTime.DeltaTime / 5);
    }

    public void UnloadStreamedData()
    {
        for (int i = 0; i < LayoutItems.Length; i++)
        {
            LayoutItems[i].UnloadStreamedData();
        }
    }

    public void Play()
    {
        if (usedItemNumbers == null)
        {
            usedItemNumbers = new List<int>();
        }

        if (!paused)
        {
            // Stop empties the list first, so Play always restarts from item 0 instead of layering
            // a second copy.
            Stop();

            usedItemNumbers.Add(0);
            volume = 1;
            fadeDirection = 0;
            LayoutItems[0].Play();
        }
        else
        {
            // Resuming re-plays the same items, which continue their paused sources instead of
            // picking new clips.
            for (int i = 0; i < usedItemNumbers.Count; i++)
            {
                LayoutItems[usedItemNumbers[i]].Play();
            }
            paused = false;
        }
    }

    public void Stop()
    {
        fadeDirection = 0;
        volume = 1;
        paused = false;

        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            LayoutItems[usedItemNumbers[i]].Stop();
        }
        usedItemNumbers.Clear();
    }

    public void Pause()
    {
        if (IsPlaying())
        {
            for (int i = 0; i < usedItemNumbers.Count; i++)
            {
                LayoutItems[usedItemNumbers[i]].Pause();
            }
            paused = true;
        }
    }

    public void FadeIn()
    {
        if (!paused)
        {
            // Starts item 0 from silence with fadeDirection 1, so both the layout volume and the
            // item ramp up from 0.
            Stop();
            fadeDirection = 1;
            volume = 0;
            usedItemNumbers.Add(0);
            LayoutItems[0].FadeIn();
        }
        else
        {
            for (int i = 0; i < usedItemNumbers.Count; i++)
            {
                LayoutItems[usedItemNumbers[i]].Play();
            }
            paused = false;
        }
    }

    public bool IsPaused()
    {
        return paused;
    }

    public void FadeOut()
    {
        if (!paused)
        {
            if (IsPlaying())
            {
                // Only a playing layout ramps down; when volume drops below 0, processLayout calls
                // Stop.
                fadeDirection = -1;
            }
        }
        else
        {
            for (int i = 0; i < usedItemNumbers.Count; i++)
            {
                LayoutItems[usedItemNumbers[i]].Play();
            }
            paused = false;
        }
    }

    public bool IsPlaying()
    {
        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            if (LayoutItems[usedItemNumbers[i]].IsPlaying())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Nothing happens while paused or once every active item has stopped.
    /// </summary>
    private void processLayout(float delta)
    {
        if (!paused && IsPlaying())
        {
            // Finished items are removed before successors are chosen, so getNextItemNumber reads
            // an item that is still sounding at position 0.
            stopOldItems();
            startNewItems();

            if (fadeDirection != 0)
            {
                // Example: volume 0.5, direction -1 and delta 0.004 give 0.496, sent to items as
                // 0.496 × 0.55 ≈ 0.273.
                float newVolume = volume + fadeDirection * delta;

                if (newVolume >= 0 && newVolume <= 1)
                {
                    volume = newVolume;
                    setItemsVolume(volume * musicVolumeLevel);
                }
                else
                {
                    // Ramping below 0 ends the layout through Stop, which empties usedItemNumbers,
                    // so the setItemsVolume call below touches nothing.
                    if (newVolume < 0)
                    {
                        newVolume = 0;
                        Stop();
                    }
                    if (newVolume > 1)
                    {
                        newVolume = 1;
                    }

                    fadeDirection = 0;
                    volume = newVolume;

                    setItemsVolume(volume * musicVolumeLevel);
                }
            }

            processItems(delta);
        }
    }

    private void processItems(float delta)
    {
        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            LayoutItems[usedItemNumbers[i]].Process(delta);
        }
    }
    
    private void startNewItems()
    {
        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            // IsEndingUp holds during an item's last five seconds unless it is already fading
            // down, so each item triggers a successor only once.
            if (LayoutItems[usedItemNumbers[i]].IsEndingUp())
            {
                // The successor is computed from the first active item, not from item i.
                int nextItemNumber = getNextItemNumber();

                // When both the outgoing item and its successor are item 0, both indexes name the
                // same AudioLayoutItem, so it is not faded down; its FadeIn below replaces its
                // source instead.
                if (nextItemNumber != 0 || usedItemNumbers[i] != 0)
                {
                    LayoutItems[usedItemNumbers[i]].FadeOut();
                }

                // -1 means a non-looping layout has run out of items, so no successor is added and
                // the layout ends when the last item finishes.
                if (nextItemNumber != -1)
                {
                    // This loop also visits the appended index, but its fresh clip is not near its
                    // end yet.
                    usedItemNumbers.Add(nextItemNumber);
                    LayoutItems[usedItemNumbers[usedItemNumbers.Count - 1]].FadeIn();
                }
            }
        }
    }

    private void stopOldItems()
    {
        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            if (!LayoutItems[usedItemNumbers[i]].IsPlaying())
            {
                LayoutItems[usedItemNumbers[i]].Stop();
                usedItemNumbers.RemoveAt(i);
                // Step back so the element that RemoveAt shifted into slot i is checked too.
                i--;
            }
        }
    }

    private int getNextItemNumber()
    {
        if (IsLooping)
        {
            // Example with 3 items: active index 1 gives 2, and active index 2 gives 0 when
            // looping or -1 otherwise.
            return usedItemNumbers.Count > 0 && usedItemNumbers[0] + 1 < LayoutItems.Length ? usedItemNumbers[0] + 1 : 0;
        }
        else
        {
            return usedItemNumbers.Count > 0 && usedItemNumbers[0] + 1 < LayoutItems.Length ? usedItemNumbers[0] + 1 : -1;
        }
    }

    private void setItemsVolume(float volume)
    {
        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            LayoutItems[usedItemNumbers[i]].Volume = volume;
        }
    }

    private void releaseItems()
    {
        for (int i = 0; i < usedItemNumbers.Count; i++)
        {
            LayoutItems[usedItemNumbers[i]].Stop();
        }
    }
}
