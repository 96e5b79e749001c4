// Stand-in of the NGUI UI kit: UILabel keeps its text and font settings; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] FontStyle mFontStyle;
	[SerializeField] int mFontSize = 16;
	[SerializeField] int mSpacingX;
	[SerializeField] int mSpacingY;

	public string text
	{
		get { return mText; }
		// Null is kept as null here, unlike NGUI, which stores an empty string.
		set { mText = value; }
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value; }
	}

	public FontStyle fontStyle
	{
		get { return mFontStyle; }
		set { mFontStyle = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set { mSpacingX = value; }
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set { mSpacingY = value; }
	}
}
