/*
 * Rescales the object so its bounds width becomes XMaxSize percent of screen width (10 on 1080
 * pixels gives 108). This runs at Awake and, unless calulateStartOnly is set, on every
 * FixedUpdate.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {
	
	public bool scaleDownOnly;
	public bool calulateStartOnly;
	public float XMaxSize = 10f;

	void Awake () {
		Calculate ();
	}

	void FixedUpdate() {
		if (!calulateStartOnly) {
			Calculate ();
		}
	}
	
	public void Calculate() {
		Rect bounds = PreviewScreenUtil.getObjectBounds(gameObject);
		float maxSize = (Screen.width / 100f) * XMaxSize;

		if(bounds.width < maxSize  && scaleDownOnly){
			return;
		}

		float diff = maxSize / bounds.width;
		transform.localScale = transform.localScale * diff;
	}
}
