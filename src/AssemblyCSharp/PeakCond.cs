namespace AssemblyCSharp
{
	/// <summary>
	/// Phase of a peak contest activity as the server sends it in its condition field.
	/// </summary>
	public enum PeakCond
	{
		SIGNUP = 1,
		BET = 2
	}
}
