/*
 * Shows a drag from one control to another. The cursor is bound to the source, facing RIGHT_BOTTOM
 * with no extra offset. The drag widget then starts at the cursor's resulting world position and
 * moves by the world-space difference between the two controls' pivot points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandCursorDragAndDropAnimation : HandCursorAnimation {

	private InteractiveUIObject sourceObject;
	private InteractiveUIObject targetObject;

	public HandCursorDragAndDropAnimation (InteractiveUIObject sourceObject,
	                                       InteractiveUIObject targetObject) {
		this.sourceObject = sourceObject;
		this.targetObject = targetObject;
	}

	protected override IEnumerator animateImpl (HandCursor handCursor) {

		handCursor.Bind(sourceObject, HandCursorDirectionType.RIGHT_BOTTOM, new Vector3(0,0,0));

		Vector3 sourcePosition =
			sourceObject.transform.position + sourceObject.gameObject.GetShiftInGlobalPoints(sourceObject.Pivot);
		Vector3 targetPosition =
			targetObject.transform.position + targetObject.gameObject.GetShiftInGlobalPoints(targetObject.Pivot);

		HandCursorDragAndDropAnimationWidget animationWidget =
			handCursor.gameObject.GetComponent<HandCursorDragAndDropAnimationWidget>();

		// The start is the cursor's own position, not the source point, so it includes the
		// direction pivot that setState added, such as (75, -55, 0) for RIGHT_BOTTOM.
		animationWidget.GlobalStartPosition = handCursor.transform.position;
		animationWidget.GlobalShiftVector = targetPosition - sourcePosition;

		animationWidget.StartAnimation();
		yield return null;
	}

}
