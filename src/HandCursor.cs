/*
 * Places the hand cursor over a control and sets its look for a direction. Both Bind overloads
 * move the cursor to the control's camera-relative position plus an offset. The offset is either
 * passed in or taken from the control's pivot. setState then stores a HandCursorState and applies
 * its scale, z rotation and pivot offset. State is null until the first Bind.
 */
using UnityEngine;

public class HandCursor : MonoBehaviour {

	private HandCursorState State;

	public HandCursor() {

	}

	public void Bind(InteractiveUIObject obj, HandCursorDirectionType direction, Vector3 objectPivot) {

		Vector3 positionVector = obj.gameObject.GetCameraRelativePositionVector();
		gameObject.SetCameraRelativePositionVector(positionVector + objectPivot);

		setState (new HandCursorState(direction));
	}

	/// <summary>
	/// This overload differs from the one above only in deriving the offset from the control's own
	/// pivot instead of taking it as a parameter.
	/// </summary>
	public void Bind (InteractiveUIObject obj, HandCursorDirectionType direction) {

		Singleton<DebugController>.Instance.LogError(
			"@@@@@@@@@@@@@@@@@@@@@@@@@@ HandCursor.Bind() : obj = " + 	obj.name + ", direction = " + direction );

		Vector3 positionVector = obj.gameObject.GetCameraRelativePositionVector();
		Vector3 shiftVector = obj.gameObject.GetShiftInGlobalPoints(obj.GetPivot());
		gameObject.SetCameraRelativePositionVector(positionVector + shiftVector);

		setState(new HandCursorState(direction));

	}

	public HandCursorState GetState() {
		return State;
	}

	private void setState(HandCursorState state) {
		State = state;

		gameObject.transform.localScale = state.GetScale();
		gameObject.transform.localRotation = Quaternion.Euler(0, 0, state.GetRotate());
		// The direction's pivot is added on top of the position Bind just set. For example, LEFT
		// moves the cursor by (-95, -3, 0) in local units.
		gameObject.transform.localPosition = convertPositionToSelfPivot(gameObject.transform.localPosition);
	}

	private Vector3 convertPositionToSelfPivot(Vector3 pos) {

		Vector3 selfPivotVector = State.GetPivot();
		return new Vector3(pos.x + selfPivotVector.x,
		                  pos.y + selfPivotVector.y,
		                  pos.z + selfPivotVector.z);
	}

}
