/*
 * Staggers its parts over one cycle: part i starts at -i/count of Duration, so with 4 parts and
 * Duration 2 the start times are 0, -0.5, -1 and -1.5.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tail : MonoBehaviour
{
    public List<TailPart> Parts;
    public Vector3 Speed;
    public float Duration;

    public void Init()
    {
        float count = Parts.Count;
        for (int i = 0; i < count; i++)
        {
            Parts[i].Init(-i/count*Duration, Duration, Speed);
        }
    }

    public void ToStart()
    {
        foreach (var part in Parts)
        {
            part.ToStart();
        }
    }

    public void UpdateTail()
    {
        foreach (var part in Parts)
        {
            part.UpdatePart();
        }
    }
}
