/*
 * Maps a pointing direction to the hand's z rotation in degrees, its local scale and its pivot
 * offset. These are fixed once in the constructor and read through getters. Left-facing directions
 * mirror the hand with scale x = -1 and negate the right-side rotation and pivot x. For example,
 * RIGHT_TOP has rotation 20 and pivot (90, 30), and LEFT_TOP has rotation -20 and pivot (-90, 30).
 */
using UnityEngine;

public class HandCursorState {

	private HandCursorDirectionType direction;
	private float rotate;
	private Vector3 scale;
	private Vector3 pivot;

	public HandCursorState (HandCursorDirectionType direction) {

		switch (direction) {
			case HandCursorDirectionType.RIGHT_TOP:
				Init(20,  new Vector3(1,1,1), new Vector3(90, 30, 0));
				break;
			case HandCursorDirectionType.RIGHT:
				Init(-1,  new Vector3(1,1,1), new Vector3(95, -3, 0));
				break;
			case HandCursorDirectionType.RIGHT_BOTTOM:
				Init(-35, new Vector3(1,1,1), new Vector3(75, -55, 0));
				break;
			case HandCursorDirectionType.LEFT_TOP:
				Init(-20, new Vector3(-1,1,1), new Vector3(-90, 30, 0));
				break;
			case HandCursorDirectionType.LEFT:
				Init(1,   new Vector3(-1,1,1), new Vector3(-95, -3, 0));
				break;
			case HandCursorDirectionType.LEFT_BOTTOM:
				Init(35,  new Vector3(-1,1,1), new Vector3(-75, -55, 0));
				break;
			case HandCursorDirectionType.TOP:
				Init(78,   new Vector3(1,1,1), new Vector3(19, 94,  0));
				break;
			case HandCursorDirectionType.BOTTOM:
				Init(97,  new Vector3(-1,1,1), new Vector3(12, -95, 0));
				break;
			default:
				// An unsupported direction leaves rotate, scale and pivot at zero, so a cursor
				// given this state is scaled to nothing. The direction is still stored below.
				Singleton<DebugController>.Instance.LogError("FatalError! HandCursorState.Constructor() : unsupported HandCursorDirectionType");
				break;
		}

		this.direction = direction;
	}

	private void Init (float rotate, Vector3 scale, Vector3 pivot) {
		this.rotate = rotate;
		this.scale = scale;
		this.pivot = pivot;
	}

	public float GetRotate () {
		return rotate;
	}

	public Vector3 GetScale () {
		return scale;
	}

	public Vector3 GetPivot () {
		return pivot;
	}

	public HandCursorDirectionType GetDirection () {
		return direction;
	}
}
