// Part of the NGUI toolkit replacement: UIAtlas, UISpriteData and UIFont (sprite and glyph sources, no art).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
	public int borderLeft = 0;
	public int borderRight = 0;
	public int borderTop = 0;
	public int borderBottom = 0;
	public int paddingLeft = 0;
	public int paddingRight = 0;
	public int paddingTop = 0;
	public int paddingBottom = 0;

}

public class UIAtlas : MonoBehaviour
{
	/// <summary>Size of the blank sprite an atlas without sprite data (missing art) gives for any name.</summary>
	public const int PlaceholderSize = 32;

	Material mMaterial;
	Texture mTexture;
	List<UISpriteData> mSprites = new List<UISpriteData> ();
	Dictionary<string, UISpriteData> mBlank;

	public Material spriteMaterial { get { return mMaterial; } set { mMaterial = value; } }
	// an atlas without sprite data (missing art) holds a blank texture
	public Texture texture { get { return mTexture != null ? mTexture : (mMaterial != null ? mMaterial.mainTexture : (mSprites.Count == 0 ? (mTexture = new Texture2D (2, 2)) : null)); } set { mTexture = value; } }
	public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData> (); } }

	/// <summary>The sprite of that name; an atlas that holds no sprite data (its art is missing) answers every name with a blank sprite.</summary>
	public UISpriteData GetSprite (string name)
	{
		if (string.IsNullOrEmpty (name)) return null;
		foreach (UISpriteData s in mSprites) if (s.name == name) return s;
		if (mSprites.Count > 0) return null;
		if (mBlank == null) mBlank = new Dictionary<string, UISpriteData> ();
		UISpriteData blank;
		if (!mBlank.TryGetValue (name, out blank)) {
			blank = new UISpriteData { name = name, width = PlaceholderSize, height = PlaceholderSize };
			mBlank[name] = blank;
		}
		return blank;
	}
}

/// <summary>A bitmap font; the text layout uses a fixed glyph size (NGUIText), so it holds no glyphs.</summary>
public class UIFont : MonoBehaviour
{
}
