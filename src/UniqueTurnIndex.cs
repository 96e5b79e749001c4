/*
 * Orders turns by start time, with the sequence number breaking ties, and renders each turn as a
 * text key.
 */
using System;

public class UniqueTurnIndex
{
    private DateTime TurnTime;
    private int TurnIndex;

    public UniqueTurnIndex(DateTime turnTime, int turnIndex)
    {
        TurnTime = turnTime;
        TurnIndex = turnIndex;
    }

    public override string ToString()
    {
        // Ticks and index are joined by an underscore, so ticks 100 with index 3 give "100_3".
        return TurnTime.Ticks + "_" + TurnIndex;
    }

    public static bool operator <(UniqueTurnIndex t1, UniqueTurnIndex t2)
    {
        // The index decides only when the start times are exactly equal; otherwise time alone
        // decides.
        if (t1.TurnTime == t2.TurnTime)
            return t1.TurnIndex < t2.TurnIndex;
        else
            return t1.TurnTime < t2.TurnTime;
    }

    public static bool operator >(UniqueTurnIndex t1, UniqueTurnIndex t2)
    {
        if (t1.TurnTime == t2.TurnTime)
            return t1.TurnIndex > t2.TurnIndex;
        else
            return t1.TurnTime > t2.TurnTime;
    }
}
