namespace AssemblyCSharp
{
	/// <summary>
	/// Animator action numbers passed to AnimatorControl.SetAction (7 is the gathering pose).
	/// </summary>
	public enum ActionType
	{
		PreShoot = 7
	}
}
