/*
 * Raises a MoveGateEvent on press down; releases are ignored.
 */
using UnityEngine;

public class GateClickController : MonoBehaviour
{
	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			GlobalEventManager.Instance.Raise(new MoveGateEvent());
        }
	}
}
