// Stand-in of the NGUI UI kit: UIAtlas holds a material and a sprite list; a reference atlas (one with a
// replacement) answers with its replacement's material, sprites and pixel size.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material mMaterial;
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[SerializeField] float mPixelSize = 1f;
	[SerializeField] UIAtlas mReplacement;

	public UIAtlas replacement
	{
		get { return mReplacement; }
		set { mReplacement = value; }
	}

	public Material spriteMaterial
	{
		get { return mReplacement != null ? mReplacement.spriteMaterial : mMaterial; }
		set { mMaterial = value; }
	}

	public List<UISpriteData> spriteList
	{
		get { return mReplacement != null ? mReplacement.spriteList : mSprites; }
		set { mSprites = value; }
	}

	public float pixelSize
	{
		get { return mReplacement != null ? mReplacement.pixelSize : mPixelSize; }
		set { mPixelSize = value; }
	}

	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData sprite in spriteList)
		{
			if (sprite.name == name)
				return sprite;
		}
		return null;
	}
}
