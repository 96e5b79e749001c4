/*
 * Cyclical drag-and-drop hint for a hand cursor; all timings and both global points come from
 * inspector fields.
 */
using UnityEngine;

public class HandCursorDragAndDropAnimationWidget : CyclicalAnimationWidget {

    public float TimeoutAfterClick = 0;
    public Vector3 GlobalShiftVector = new Vector3(0.0f, 0.0f);
    /// <summary>
    /// Unlike the click widget, the start is a fixed global point, not read from the transform;
    /// with both vectors left at zero, the cursor does not move.
    /// </summary>
    public Vector3 GlobalStartPosition = new Vector3(0.0f, 0.0f);
    public float TimeoutBeforeClick = 0.3f;
    public float MoveSpeedFactor = 0.85f;
    public float FadeInSpeedFactor = 0.1f;
    public float FadeOutSpeedFactor = 0.4f;

    protected override SyncScenario generateIterationScenario()
    {
        return new HandCursorDragAndDropAnimationIterationScenario(gameObject, GlobalStartPosition, GlobalShiftVector, TimeoutBeforeClick, TimeoutAfterClick,
            MoveSpeedFactor, FadeInSpeedFactor, FadeOutSpeedFactor);
    }

    protected override SyncScenario generateFinalAnimationScenario()
    {
        return new HandCursorDragAndDropAnimationFinalScenario();
    }
}
