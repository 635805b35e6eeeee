namespace AssemblyCSharp
{
	/// <summary>
	/// Flag of the go-to-foe request and reply: 1 asks the price, 2 confirms the transfer.
	/// </summary>
	public enum GotoFoeFlagType
	{
		QUERY = 1,
		CONFIRM = 2
	}
}
