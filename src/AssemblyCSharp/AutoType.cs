namespace AssemblyCSharp
{
	/// <summary>
	/// Request type of Proto10100161.
	/// </summary>
	public enum AutoType
	{
		DENOUCE = 1
	}
}
