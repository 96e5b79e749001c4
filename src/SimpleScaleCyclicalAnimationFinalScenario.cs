/*
 * Closing step for the scale pulse: one linear tween back to sourceScale, so a stopped pulse ends
 * at the original size.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleScaleCyclicalAnimationFinalScenario : SyncScenario {

    public SimpleScaleCyclicalAnimationFinalScenario(GameObject gameObject, Vector3 sourceScale, float speedFactor)
    {
        List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
        scenarioItems.Add(new TweenScaleToScenarioItem(gameObject, sourceScale, speedFactor, EaseType.Linear));

        Initialize(scenarioItems, null, null);
    }
}
