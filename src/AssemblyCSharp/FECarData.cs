namespace AssemblyCSharp
{
	/// <summary>
	/// Role id of the player's own faction express cart (0 while it has none).
	/// </summary>
	public static class FECarData
	{
		public static long FECar;
	}
}
