/*
 * Resets the stickers at start and on Release, passes each score to every sticker, and hands out
 * colors from a shuffled list.
 */
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Random = System.Random;

public class StikerCollection : MonoBehaviour
{
    public Vector3 ScaleFrom;

    public List<Color> Colors;
    public List<Stiker> Stikers;

    private int current;

    private void Start()
    {
        Release();
    }

    public void Release()
    {
        foreach (var stiker in Stikers)
        {
            stiker.transform.localScale = ScaleFrom;
            stiker.Release();
        }
        // -1 makes the first color index 0; the list is reshuffled on each reset.
        current = -1;
        Colors.Shuffle();
    }

    public void TryShow(int currentScore)
    {
        foreach (var stiker in Stikers)
        {
            stiker.TryShow(currentScore, getNextColor);
        }
    }

    /// <summary>
    /// Reshuffles when the list runs out; an empty Colors throws.
    /// </summary>
    private Color getNextColor()
    {
        current++;
        if (current >= Colors.Count)
        {
            Colors.Shuffle();
            current = 0;
        }
        return Colors[current];
    }
}
