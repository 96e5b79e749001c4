/*
 * Fires its callback with true as soon as the area is pressed down.
 */
using UnityEngine;

public class HintMisClickAreaController : CallbackButton {
	private void Awake()
	{
		Callback = new Callback(CallbackObject, CallbackMethod);
	}
	
	private void OnPress(bool isDown)
    {
		if (isDown) {
			Callback.Invoke(true);
		}
	}
}
