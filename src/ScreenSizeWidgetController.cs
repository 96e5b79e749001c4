/*
 * On Awake, stretches the listed widgets to the layout width and/or the screen height. When none
 * are listed, it uses this object's own widget instead. It also resizes a BoxCollider on each
 * widget to match.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenSizeWidgetController : MonoBehaviour {
	public bool Width = false;
	public bool Heigth = false;
	public List<UIWidget> Widgets = null;
	
	private void Awake()
	{
		if (Widgets == null || Widgets.Count == 0) {
			Widgets = new List<UIWidget>();
			UIWidget widget = gameObject.GetComponent<UIWidget>();
			if (null != widget) {
				Widgets.Add(widget);
			}
		}
		// If no widget is found, only a warning is logged.
		if (Widgets.Count < 1) {
            Singleton<DebugController>.Instance.LogWarning("Warning! " + gameObject.name + "ScreenSizeWidgetController.Awake() - taget widgets collection is empty.");
			return;
		}
		foreach (UIWidget widget in Widgets) {
			processWidget(widget);
		}
	}
	
	private void processWidget(UIWidget widget)
	{
		BoxCollider collider = widget.GetComponent<BoxCollider>();
		if (Width) {
			widget.width = (int)App.BaseLayoutW;
			if (null != collider) {
				collider.size = new Vector3(widget.width, collider.size.y, collider.size.z);
			}
		}
		if (Heigth) {
			// Height uses the same converted screen height that AbstractHint clamps against.
			widget.height = (int)App.ConvertY(App.GetScreenHeight());
			if (null != collider) {
				collider.size = new Vector3(collider.size.x, widget.height, collider.size.z);
			}
		}
	}
}
