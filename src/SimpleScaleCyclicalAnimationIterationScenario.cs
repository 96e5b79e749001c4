/*
 * One pulse pass: grow to targetScale, wait outTimeout, shrink back to sourceScale, wait
 * inTimeout. Ending at sourceScale lets the next pass start from the same size.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleScaleCyclicalAnimationIterationScenario : SyncScenario {

    public SimpleScaleCyclicalAnimationIterationScenario(GameObject gameObject, Vector3 sourceScale, Vector3 targetScale, 
        float inSpeedFactor, float outSpeedFactor, float inTimeout, float outTimeout)
    {
        List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
        // inSpeedFactor times the growth, and outSpeedFactor times the shrink.
        scenarioItems.Add(new TweenScaleToScenarioItem(gameObject, targetScale, inSpeedFactor, EaseType.Linear));
        scenarioItems.Add(new TimeWaiterScenarioItem(outTimeout));
        scenarioItems.Add(new TweenScaleToScenarioItem(gameObject, sourceScale, outSpeedFactor, EaseType.Linear));
        scenarioItems.Add(new TimeWaiterScenarioItem(inTimeout));

        Initialize(scenarioItems, null, null);
    }
}
