/*
 * Final step for the click hand cursor: an empty scenario, so stopping adds no closing motion.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandCursorClickAnimationFinalScenario : SyncScenario {

    public HandCursorClickAnimationFinalScenario()
    {
        List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
        Initialize(scenarioItems, null, null);
    }
}
