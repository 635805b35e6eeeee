using UnityEngine;

/// <summary>
/// Dark radial overlay of a cooling item: the part still cooling stays covered.
/// </summary>
public class CoolDownImage : UIFilledSprite
{
	public CoolDownImage ()
	{
		mFillDirection = FillDirection.Radial360;
	}

	/// <summary>Shows the cooldown at percent done (0..100); hidden when done.</summary>
	public void setPercent (int percent)
	{
		fillAmount = 1f - Mathf.Clamp (percent, 0, 100) / 100f;
		gameObject.SetActive (percent < 100);
	}
}
