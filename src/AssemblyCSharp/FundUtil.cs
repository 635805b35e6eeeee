namespace AssemblyCSharp
{
	/// <summary>
	/// Number of the fund's awards that are active (bought); 0 before the fund is bought.
	/// </summary>
	public static class FundUtil
	{
		public static int ActiveAwardNum;
	}
}
