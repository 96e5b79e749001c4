/*
 * One pass of the click hint: shift by shiftVector in local space, move back to startPosition,
 * then wait timeoutAfterClick. Returning to the captured start on each pass keeps repeated passes
 * from drifting.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandCursorClickAnimationIterationScenario : SyncScenario {

    public HandCursorClickAnimationIterationScenario(GameObject gameObject, Vector3 startPosition, Vector3 shiftVector, float shiftInSpeedFactor, 
        float shiftOutSpeedFactor, float timeoutAfterClick)
    {
        List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
        // shiftOutSpeedFactor times the outward shift, and shiftInSpeedFactor times the return.
        scenarioItems.Add(new TweenShiftScenarioItem(gameObject, shiftVector, shiftOutSpeedFactor, EaseType.Linear, TweenContext.LocalPoint));
        scenarioItems.Add(new TweenMoveToScenarioItem(gameObject, startPosition, shiftInSpeedFactor, EaseType.Linear, TweenContext.LocalPoint));
        scenarioItems.Add(new TimeWaiterScenarioItem(timeoutAfterClick, true));

        Initialize(scenarioItems, null, null);
    }
}
