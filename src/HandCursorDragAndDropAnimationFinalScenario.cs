/*
 * Final step for the drag-and-drop hint: an empty scenario, so stopping adds no closing motion.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandCursorDragAndDropAnimationFinalScenario : SyncScenario {

	public HandCursorDragAndDropAnimationFinalScenario()
	{
		List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();
		Initialize(scenarioItems, null, null);
	}
}
