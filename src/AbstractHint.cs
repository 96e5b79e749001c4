/*
 * Base for on-screen hint panels: UpdateData stores a context object and hands it to the
 * subclass's updateData, which fills the content, and SetPosition then places the panel. Placement
 * has three steps. It first sets a camera-relative position, then shifts by a pivot so the chosen
 * anchor corner or edge of the panel sits on that point, then clamps so the panel stays inside the
 * layout. Width and Heigth read and write the HintSubstrate sprite's size, which drives both the
 * pivot and the clamp.
 */
using UnityEngine;

public abstract class AbstractHint : MonoBehaviour {
	
	public DravonexSprite HintSubstrate;
	
	private const int VERTICAL_HINT_SCREEN_OFFSET = 10;
	private const int HORIZONTAL_HINT_SCREEN_OFFSET = 10;
	
	/// <summary>
	/// Kept so GetContext can return what the hint was last filled with.
	/// </summary>
	private object context;
	
	protected abstract void updateData(object context);
	
	public int Heigth {
		get {return HintSubstrate.Height;}
		set {HintSubstrate.Height = value;}
	}
	
	public int Width {
		get {return HintSubstrate.Width;}
		set {HintSubstrate.Width = value;}
	}
	
	public void UpdateData(object context) {
		this.context = context;
		updateData(context);
	}
	
	public void SetPosition(HintLinkAnchor linkAnchor, Vector3 relativePos) {
		gameObject.SetCameraRelativePositionVector(relativePos);
		Vector2 LocalPivot = getAnchorLocalPivot(linkAnchor);
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + LocalPivot.x, gameObject.transform.localPosition.y + LocalPivot.y, gameObject.transform.localPosition.z);
        gameObject.transform.localPosition = convertOutOfScreenPosition(gameObject.transform.localPosition);
	}
	
	public object GetContext() {
		return context;
	}
	
	/// <summary>
	/// Offset from the panel centre that puts the named anchor on the target point. For example,
	/// Width 200, Heigth 100 and LeftTop give (100, -50), moving the panel right and down. Integer
	/// halves drop odd pixels, and an anchor not listed leaves the offset at zero.
	/// </summary>
	private Vector2 getAnchorLocalPivot(HintLinkAnchor linkAnchor) {
		Vector2 pivot = new Vector2(0 , 0);
		switch (linkAnchor) {
		case HintLinkAnchor.LeftTop :
			pivot = new Vector2(Width / 2 , -Heigth / 2);
			break;
		case HintLinkAnchor.LeftCenter :
			pivot = new Vector2(Width / 2 , 0);
			break;
		case HintLinkAnchor.LeftBottom :
			pivot = new Vector2(Width / 2 , Heigth / 2);
			break;
		case HintLinkAnchor.RightTop :
			pivot = new Vector2(- Width / 2 , -Heigth / 2);
			break;
		case HintLinkAnchor.RightCenter :
			pivot = new Vector2(- Width / 2 , 0);
			break;
		case HintLinkAnchor.RightBottom :
			pivot = new Vector2(- Width / 2 , Heigth / 2);
			break;
		case HintLinkAnchor.CenterTop :
			pivot = new Vector2(0 , -Heigth / 2);
			break;
		case HintLinkAnchor.CenterBottom :
			pivot = new Vector2(0 , Heigth / 2);
			break;
		}
		return pivot;
	}
	
	private Vector3 convertOutOfScreenPosition(Vector3 pos) {
		pos = convertHorizontalOutOfScreenPosition(pos);
		pos = convertVerticalOutOfScreenPosition(pos);
		return pos;
	}

	private Vector3 convertHorizontalOutOfScreenPosition(Vector3 pos) {
		// Half the free width. With a layout of 960 and a Width of 200 this is 380, and the 10
		// margin brings it to 370, so x is clamped to -370..370. The margin is skipped when the
		// bound is 10 or less, so the bound never goes negative.
		int xMax = (int)System.Math.Abs(App.BaseLayoutW - Width)/2;
		xMax = ((xMax > HORIZONTAL_HINT_SCREEN_OFFSET) ? xMax - HORIZONTAL_HINT_SCREEN_OFFSET : xMax);
		if (pos.x < - xMax) {
			pos = new Vector3(- xMax, pos.y, pos.z);
		} else if (pos.x > xMax) {
			pos = new Vector3(xMax, pos.y, pos.z);
		}
		return pos;
	}

	private Vector3 convertVerticalOutOfScreenPosition(Vector3 pos) {
		int yMax = (int)System.Math.Abs (App.ConvertY(App.GetScreenHeight()) - Heigth) / 2;
		yMax = ((yMax > VERTICAL_HINT_SCREEN_OFFSET) ? yMax - VERTICAL_HINT_SCREEN_OFFSET : yMax);
		if (pos.y < - yMax) {
			pos = new Vector3(pos.x, - yMax, pos.z);
		} else if (pos.y > yMax) {
			pos = new Vector3(pos.x, yMax, pos.z);
		}
		return pos;
	}
}
