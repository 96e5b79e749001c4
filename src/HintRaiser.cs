/*
 * Opens a hint of the subclass's type when its object is clicked, passing HintManager a context
 * naming this GameObject and the tap point as a camera-relative vector.
 */
using UnityEngine;

public abstract class HintRaiser : MonoBehaviour {
	public Camera ObjectCamera;
	public HintLinkAnchor LinkAnchor = HintLinkAnchor.LeftTop;
	
	private string hintType;
	
	public abstract string GetHintType();
	
	/// <summary>
	/// A null hint type is logged and leaves hintType unset.
	/// </summary>
	private void Awake() {
		if (GetHintType() != null) {
			hintType = GetHintType();
		} else {
            Singleton<DebugController>.Instance.LogError("Error! " + gameObject.name + ".HintRaiser.Awake() - unknown hintType!");
		}
	}
	
	private void OnClick() {
		ShowHint();
	}
	
	public virtual void ShowHint() {
		if (null == ObjectCamera) {
			ObjectCamera = gameObject.GetRelevantCameraByHierarchy();
		}
		HintManager.Instance.ShowHint(hintType, GetContext(), LinkAnchor, getClickRelativeVector());
	}
	
	public virtual IHintContext GetContext() {
		return new DefaultHintContext(gameObject);
	}
	
	protected Vector3 getClickRelativeVector() {
		return  ObjectCamera.GetCameraRelativePositionVector(getClickGlobalPosition());
	}
	
	private Vector3 getClickGlobalPosition() {
		Ray ray = ObjectCamera.ScreenPointToRay(UICamera.currentTouch.pos);
		RaycastHit rayHit;
		// Returns the tap point on this object's layer within 100 units, or the object's own
		// position if the ray misses.
		return Physics.Raycast(ray, out rayHit, 100f, 1 << gameObject.layer) ? rayHit.point : transform.position;
	}
}
