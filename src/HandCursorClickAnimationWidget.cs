/*
 * Cyclical click hint for a hand cursor, built from the click iteration and an empty final
 * scenario.
 */
using UnityEngine;

public class HandCursorClickAnimationWidget : CyclicalAnimationWidget {

    public Vector3 ShiftVector = new Vector3(30.0f, -5.0f);
    public float ShiftInSpeedFactor = 0.3f;
    public float TimeoutAfterClick = 0.1f;
    public float ShiftOutSpeedFactor = 0.4f;

    protected override SyncScenario generateIterationScenario()
    {
        // The start position is the local position read when StartAnimation builds the scenario.
        return new HandCursorClickAnimationIterationScenario(gameObject, gameObject.transform.localPosition, ShiftVector, 
            ShiftInSpeedFactor, ShiftOutSpeedFactor, TimeoutAfterClick);
    }

    protected override SyncScenario generateFinalAnimationScenario()
    {
        return new HandCursorClickAnimationFinalScenario();
    }
}
