// Stand-in of the NGUI UI kit: UISpriteData, one sprite's entry in an atlas.
public class UISpriteData
{
	public string name;
	public int borderLeft;
	public int borderRight;
}
