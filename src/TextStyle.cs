/*
 * Holds optional style overrides for text and copies only the ones that are set onto an NGUI
 * UILabel, leaving the label's other settings as they were.
 */
using System;
using UnityEngine;

public class TextStyle
{
	public string Font;
	public FontStyle? FontStyle;
	public int? SpacingX;
	public int? SpacingY;
	public Color? Color;
	
	public void Apply(UILabel text)
	{
		if (null == text)
		{
			return;
		}
		if (!String.IsNullOrEmpty(Font))
		{
			// An unknown font name returns null here, so the label keeps its current font.
			Font font = DravonexFonts.GetFont(Font);
			if (null != font)
			{
				text.trueTypeFont = font;
			}
		}
		if (FontStyle.HasValue)
		{
			text.fontStyle = FontStyle.Value;
		}
		if (SpacingX.HasValue)
		{
			text.spacingX = SpacingX.Value;
		}
		if (SpacingY.HasValue)
		{
			text.spacingY = SpacingY.Value;
		}
		if (Color.HasValue)
		{
			text.color = Color.Value;
		}
	}
}
