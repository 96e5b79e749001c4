// Stand-in of the NGUI UI kit: UICamera holds the state of the touch being delivered. The host raycasts and
// sends OnPress/OnClick/OnDrag itself, and sets these fields as it does.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static Vector2 lastTouchPosition;
}
