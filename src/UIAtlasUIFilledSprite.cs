using UnityEngine;

/// <summary>
/// Module atlas sprite (as UIAtlasSimpleBg) drawn filled: bars and gauges set how much shows.
/// </summary>
public class UIAtlasUIFilledSprite : UIAtlasSimpleBg
{
	public UIAtlasUIFilledSprite ()
	{
		mType = Type.Filled;
		mFillDirection = FillDirection.Horizontal;
	}

	public void setFillAmount (float amount)
	{
		fillAmount = amount;
	}

	public void setFillDirection (FillDirection direction)
	{
		fillDirection = direction;
	}

	public void setInvertFill (bool isInvert)
	{
		invert = isInvert;
	}
}
