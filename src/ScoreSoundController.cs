/*
 * Plays a sound for every deltaScore creeps passed in a row, and a hit resets the run. Clips come
 * in shuffled order, and the list is reshuffled after each full cycle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScoreSoundController : MonoBehaviour, IGateListener
{
    public List<SoundType> Sounds;
    public int deltaScore;

    private int lastClipIndex;
    private int currentScore;

    private void Awake()
    {
        // Starting at Count makes the first call shuffle and begin at index 0.
        lastClipIndex = Sounds.Count;
    }

    public void OnPassed(Creep creep)
    {
        currentScore++;
        if (currentScore < deltaScore)
        {
            return;
        }
        // With deltaScore 5, the fifth pass plays a sound and the count drops back to 0.
        currentScore -= deltaScore;
        SoundHelper.PlaySound(UIAudioPlayer.Instance, getNextAudioClip());
    }

    public void OnHit(Creep creep)
    {
        currentScore = 0;
    }

    private SoundType getNextAudioClip()
    {
        if (Sounds.Count == 0)
        {
            return SoundType.None;
        }
        lastClipIndex++;
        if (lastClipIndex < Sounds.Count)
        {
            return Sounds[lastClipIndex];
        }
        Sounds.Shuffle();
        lastClipIndex = 0;
        return Sounds[lastClipIndex];
    }
}
