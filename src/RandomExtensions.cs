/*
 * Shuffles a list in place by Fisher–Yates, using Unity's random generator; lists with fewer than
 * two items stay unchanged.
 */
using System;
using System.Collections.Generic;

public static class RandomExtensions {

    public static void Shuffle<T>(this IList<T> list)  
    {  
        int n = list.Count;  
        while (n > 1) {  
            n--;  
            int k = UnityEngine.Random.Range(0, n + 1);  
            T value = list[k];  
            list[k] = list[n];  
            list[n] = value;  
        }  
    }  
}
