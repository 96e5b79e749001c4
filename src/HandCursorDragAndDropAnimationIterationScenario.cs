/*
 * One pass of the drag-and-drop hint in global space: wait, shift by globalShiftVector, wait, fade
 * out, jump back to globalStartPosition, fade in.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandCursorDragAndDropAnimationIterationScenario : SyncScenario
{
    public HandCursorDragAndDropAnimationIterationScenario(GameObject gameObject, Vector3 globalStartPosition, Vector3 globalShiftVector,
        float timeoutBeforeClick, float timeoutAfterClick, float moveSpeedFactor, float fadeInSpeedFactor, float fadeOutSpeedFactor)
    {
        List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
        scenarioItems.Add(new TimeWaiterScenarioItem(timeoutBeforeClick));
        scenarioItems.Add(new TweenShiftScenarioItem(gameObject, globalShiftVector, moveSpeedFactor, EaseType.Linear, TweenContext.GlobalPoint));
        scenarioItems.Add(new TimeWaiterScenarioItem(timeoutAfterClick));
        scenarioItems.Add(new TweenFadeScenarioItem(gameObject, 0, fadeOutSpeedFactor, EaseType.Linear));
        // The 0.0001f timing makes the return a near-instant jump, done while alpha is 0 so the
        // reset is hidden.
        scenarioItems.Add(new TweenMoveToScenarioItem(gameObject, globalStartPosition, 0.0001f, EaseType.Linear, TweenContext.GlobalPoint));
        // Fading back in last leaves the cursor visible at the start before the next pass.
        scenarioItems.Add(new TweenFadeScenarioItem(gameObject, 1, fadeInSpeedFactor, EaseType.Linear));

        Initialize(scenarioItems, null, null);
    }
}
