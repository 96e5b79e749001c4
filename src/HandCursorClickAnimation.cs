/*
 * Starts the tap animation on a hand cursor. It reads the direction from the cursor's current
 * state, picks a shift vector for that direction, hands the vector to the click widget on the same
 * object and starts the widget. The coroutine returns after starting the widget rather than
 * waiting for the widget to end.
 */
using System.Collections;
using UnityEngine;

public class HandCursorClickAnimation : HandCursorAnimation {

	public HandCursorClickAnimation() {

	}

	protected override IEnumerator animateImpl (HandCursor handCursor) {

		// The cursor object must carry this widget, or the next line fails on a null reference.
		HandCursorClickAnimationWidget animationWidget =
			handCursor.gameObject.GetComponent<HandCursorClickAnimationWidget>();
		animationWidget.ShiftVector = getDefaultShiftVector (handCursor.GetState().GetDirection());
		animationWidget.StartAnimation();

		yield return null;
	}

	private Vector3 getDefaultShiftVector (HandCursorDirectionType cursorDirectionType) {

		Vector3 shiftVector;

		// Right-facing directions shift +30 on x and left-facing ones -30, with a y lean that
		// depends on the direction. TOP and BOTTOM shift ±30 on y with an x of 3. An unknown
		// direction logs an error and gets a zero vector, so there is no shift.
		switch (cursorDirectionType)
		{
			case HandCursorDirectionType.RIGHT_TOP:
				shiftVector = new Vector3(30, 15, 0);
				break;
			case HandCursorDirectionType.RIGHT:
				shiftVector = new Vector3(30, 2, 0);
				break;
			case HandCursorDirectionType.RIGHT_BOTTOM:
				shiftVector = new Vector3(30, -18, 0);
				break;
			case HandCursorDirectionType.LEFT_TOP:
				shiftVector = new Vector3(-30, 15, 0);
				break;
			case HandCursorDirectionType.LEFT:
				shiftVector = new Vector3(-30, 3, 0);
				break;
			case HandCursorDirectionType.LEFT_BOTTOM:
				shiftVector = new Vector3(-30, -18, 0);
				break;
			case HandCursorDirectionType.BOTTOM:
				shiftVector = new Vector3(3, -30, 0);
				break;
			case HandCursorDirectionType.TOP:
				shiftVector = new Vector3(3, 30, 0);
				break;
			default:
				Singleton<DebugController>.Instance.LogError(
					"Fatal error! HandCursorClickAnimationWidget._GetDefaultShiftVector() : unsupported HandCursorDirectionType type");
				shiftVector = new Vector3(0, 0, 0);
				break;
		}
		return shiftVector;
	}

}
