/*
 * Shows at most one hint at a time. Hint instances are cached per type string, which is also the
 * Resources path their prefab loads from, and are only deactivated when hidden. ShowHint hides the
 * current hint, loads the type on first use, fills and positions it, then turns on MisClickArea.
 * onMisClick closes the hint and forwards the tap to a different HintRaiser under it, so that
 * raiser opens its own hint.
 */
using UnityEngine;
using System.Collections.Generic;

public class HintManager : PrefabSingleton<HintManager, HintManager.HintManagerPrefabPath> {
	public class HintManagerPrefabPath : IPrefabPath
    {
        public string GetPrefabPath()
        {
            return "Prefabs/Common/Hint/HintManager";
        }
    }

    public GameObject HintsContainer;
	public GameObject MisClickArea;
	
	private string activeHint;
	private Dictionary<string, AbstractHint> hints = new Dictionary<string, AbstractHint>();

	protected override void Init (GameObject root) {
	}
	
	public void ShowHint(string hintType, object context, HintLinkAnchor linkAnchor, Vector3 relativePos) {
		HideHint();
		// hintType must load a prefab holding an AbstractHint; otherwise the lookups below find no
		// entry.
		if (!hints.ContainsKey(hintType)) { loadHint(hintType); }
		activeHint = hintType;
		hints[activeHint].UpdateData(context);
		hints[activeHint].SetPosition(linkAnchor, relativePos);
		hints[activeHint].gameObject.SetActive(true);
		MisClickArea.SetActive(true);
	}
	
	public void HideHint() {
		if (activeHint != null && hints.ContainsKey(activeHint)) {
			hints[activeHint].gameObject.SetActive(false);
		}
		activeHint = null;
		MisClickArea.SetActive(false);
	}	
	
	private void onMisClick() {
		object previousShownHintContext = hints[activeHint].GetContext();
		HideHint();
		HintRaiser hintRaiser = getRaiserUnderClick(UICamera.lastTouchPosition);
		// Tapping the raiser whose hint was showing only closes the hint; a different raiser gets
		// its OnClick.
		if (null != hintRaiser && !hintRaiser.GetContext().IsEqualsContext(previousShownHintContext)) {
			new Callback(hintRaiser.gameObject, "OnClick").Invoke();
		}
	}
	
	private void loadHint(string hintType) {
		GameObject hintPrefab = (GameObject)Resources.Load(hintType);
		if (hintPrefab != null) {
            AbstractHint hint = PrefabHelper.Instantiate<AbstractHint>(hintPrefab, HintsContainer);
			if (hints.ContainsKey(hintType)) {
				hints[hintType] = hint;
			} else {
				hints.Add(hintType, hint);
			}
			hint.gameObject.SetActive(false);
		}
	}
	
	private HintRaiser getRaiserUnderClick(Vector3 screePoint)
	{
		Camera[] cams = Camera.allCameras;
		
		foreach (Camera camera in cams)
		{
			Ray ray = camera.ScreenPointToRay(UICamera.currentTouch.pos);
			RaycastHit rayHit;
		
			// Each camera in Camera.allCameras casts 100 units through the current touch against
			// its own layer. The first hit that carries a HintRaiser wins and plays its tap
			// animation.
			if (Physics.Raycast(ray, out rayHit, 100f, 1 << camera.gameObject.layer))
			{
				HintRaiser hintRaiser = rayHit.collider.transform.gameObject.GetComponent<HintRaiser>();
				if (hintRaiser != null)
				{
					TapableWidget tapableWidget = hintRaiser.GetComponent<TapableWidget>();
					if (tapableWidget != null) {
						tapableWidget.AnimateTap();
					}
					return hintRaiser;
				}
			}
		}
		return null;
	}
}
