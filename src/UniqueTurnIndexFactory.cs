/*
 * Hands out turn identifiers from one lazily created shared instance, pairing the current UTC time
 * with a counter that keeps calls on the same tick distinct.
 */
using System;
using UnityEngine;

public class UniqueTurnIndexFactory
{
    private static UniqueTurnIndexFactory _Instance = null;
    public static UniqueTurnIndexFactory Instance { get 
        {
            if (_Instance == null)
                _Instance = new UniqueTurnIndexFactory();
            return UniqueTurnIndexFactory._Instance; 
        } 
    }
    DateTime LastTurnTime;
    int OneTimeTurnIndexCounter;
    public UniqueTurnIndex GetUniqueTurn()
    {
        var now = DateTime.UtcNow;
        // Two calls that read the same tick get counters 0 and then 1, and a new tick resets the
        // counter to 0.
        OneTimeTurnIndexCounter = LastTurnTime == now ?
            OneTimeTurnIndexCounter + 1 : 0;
        LastTurnTime = now;

        return new UniqueTurnIndex(now, OneTimeTurnIndexCounter); 
    }
}
