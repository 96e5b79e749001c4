// Stand-in of the NGUI UI kit: UIPanel keeps its alpha and depth; nothing is drawn and nothing is clipped.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	// With no clipping, a point is hidden only when the whole panel is faded out.
	public bool IsVisible(Vector3 worldPos)
	{
		return mAlpha > 0f;
	}
}
