using UnityEngine;

/// <summary>
/// What SimpleBg (a texture) and UIAtlasSimpleBg (an atlas sprite) share, their bases being
/// different: the url whose older replies they drop, the size they keep for the picture still loading, the place, the depth and the gray.
/// </summary>
public static class SimpleBgUtil
{
	/// <summary>Takes url as the one to show where it is a new one (not null, not current): true then.</summary>
	public static bool takeUrl (ref string current, string url)
	{
		if (url == null || url == current)
			return false;
		current = url;
		return true;
	}

	/// <summary>w by h, or the picture's own size where w and h are both ownSize.</summary>
	public static void applySize (UIBasicSprite sprite, int w, int h, int ownSize)
	{
		if (w == ownSize && h == ownSize)
			sprite.MakePixelPerfect ();
		else
			sprite.SetDimensions (w, h);
	}

	public static void setLocation (this UIBasicSprite sprite, float x, float y, float z = 0f)
	{
		sprite.transform.localPosition = new Vector3 (x, y, z);
	}

	public static void setDepth (this UIBasicSprite sprite, int d)
	{
		sprite.depth = d;
	}

	/// <summary>Gray is drawn by the gray shader, which reads a red of 0.</summary>
	public static void setGray (this UIBasicSprite sprite, bool isGray)
	{
		sprite.color = isGray ? new Color (0f, 1f, 1f, 1f) : Color.white;
	}
}
