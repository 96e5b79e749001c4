// Stand-in of the NGUI UI kit: UIWidget keeps colour, alpha, size and depth; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;
	[SerializeField] int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	// Nothing is drawn, so there is no geometry to rebuild or to snap to pixels.
	public virtual void MakePixelPerfect()
	{
	}

	public void MarkAsChanged()
	{
	}

	public void Invalidate(bool includeChildren)
	{
	}
}
