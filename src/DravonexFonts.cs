/*
 * Loads fonts from Resources by path and caches them in a static dictionary, so each path is
 * loaded once per run. The constants are paths that can be passed to GetFont.
 */
using System.Collections.Generic;
using UnityEngine;

public class DravonexFonts
{
	public const string PT_SANS = "Fonts/pt_sans";
	
	public const string PT_SANS_NARROW_WEB_BOLD = "Fonts/PT_Sans-Narrow-Web-Bold";
	public const string PT_SANS_NARROW_WEB_REGULAR = "Fonts/PT_Sans-Narrow-Web-Regular";

	public const string PT_SANS_0 = "Fonts/pt_sans_0";

	public const string PT_SANS_BI = "Fonts/pt_sans_bi";
	public const string PT_SANS_I = "Fonts/pt_sans_i";

	private static Dictionary<string, Font> fonts = new Dictionary<string, Font>();

	public static Font GetFont(string fontName)
	{
		if (fonts.ContainsKey(fontName))
		{
			return fonts[fontName];
		}
		Font font = (Font)Resources.Load(fontName);
		if (null != font)
		{
			// Only successful loads are cached, so a missing font is loaded again and logged as an
			// error on every call.
			fonts.Add(fontName, font);
		}
		else
		{
			DebugController.Instance.LogError("Error! DravonexFonts.GetFont(fontName = \\" + fontName + "\\) - unknown font type");
		}
		return font;
	}

}
