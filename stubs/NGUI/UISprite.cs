// Part of the NGUI toolkit replacement: sprites (UIBasicSprite, UISprite, UISlicedSprite, UIFilledSprite, UITexture).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced, FILLED = Filled }
	/// <summary>DIRECTION_TTOD: a vertical fill from the top down.</summary>
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360, DIRECTION_TTOD }

	protected Type mType = Type.Simple;
	protected FillDirection mFillDirection = FillDirection.Radial360;
	protected float mFillAmount = 1f;
	protected bool mInvert = false;

	public virtual Type type { get { return mType; } set { mType = value; } }
	public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01 (value); } }
	public bool invert { get { return mInvert; } set { mInvert = value; } }
}

public class UISprite : UIBasicSprite
{
	UIAtlas mAtlas;
	string mSpriteName;

	public UIAtlas atlas {
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName {
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public UISpriteData GetAtlasSprite ()
	{
		// An empty or null name gives null in this stub; NGUI instead takes the atlas's first
		// sprite and adopts its name.
		if (mAtlas == null || string.IsNullOrEmpty (mSpriteName)) return null;
		return mAtlas.GetSprite (mSpriteName);
	}

	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }
	public override Texture mainTexture { get { return mAtlas != null ? mAtlas.texture : null; } set { } }

	protected override int minWidth {
		get {
			UISpriteData sp = GetAtlasSprite ();
			if (mType == Type.Sliced && sp != null) return Mathf.Max (2, sp.borderLeft + sp.borderRight);
			return 2;
		}
	}

	protected override int minHeight {
		get {
			UISpriteData sp = GetAtlasSprite ();
			if (mType == Type.Sliced && sp != null) return Mathf.Max (2, sp.borderTop + sp.borderBottom);
			return 2;
		}
	}

	/// <summary>Sets the size to the sprite's own pixel size (plus its padding); tiled sprites and sliced ones with a border keep theirs.</summary>
	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect ();
		if (mType == Type.Tiled) return;
		UISpriteData sp = GetAtlasSprite ();
		if (sp == null) return;
		bool border = sp.borderLeft != 0 || sp.borderRight != 0 || sp.borderTop != 0 || sp.borderBottom != 0;
		if (border && mType != Type.Simple && mType != Type.Filled) return;
		// NGUI multiplies this size by the atlas's pixel size and rounds odd values up to even.
		// This stub uses the raw pixel counts of the sprite plus its padding.
		int w = sp.width + sp.paddingLeft + sp.paddingRight;
		int h = sp.height + sp.paddingTop + sp.paddingBottom;
		SetSize (w, h);
	}
}

public class UISlicedSprite : UISprite
{
	public UISlicedSprite () { mType = Type.Sliced; }
}

public class UIFilledSprite : UISprite
{
	public UIFilledSprite () { mType = Type.Filled; }
}

public class UITexture : UIBasicSprite
{
	public override Texture mainTexture { get { return mTex != null ? mTex : (mMat != null ? mMat.mainTexture : null); } set { mTex = value; } }

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect ();
		Texture tex = mainTexture;
		if (tex == null) return;
		SetSize (tex.width, tex.height);
	}
}
