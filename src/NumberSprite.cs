/// <summary>
/// Digit sprites of a flying fight number (FightNumberEffect); pooled with its effect.
/// </summary>
public class NumberSprite : NumberImage
{
	public void SetSize (int w, int h)
	{
		setDimensions (w, h);
	}

	public void SetDepth (int d)
	{
		depth = d;
		if (IsCreate)
			draw ();
	}

	/// <summary>Clears the number before the effect goes back to its pool.</summary>
	public void returnPool ()
	{
		foreach (UnityEngine.Transform t in transform)
			t.gameObject.SetActive (false);
	}
}
