namespace AssemblyCSharp
{
	/// <summary>
	/// The player's attack mode; in Peace no other player or cart may be attacked.
	/// </summary>
	public enum BattleModel
	{
		Peace = 0
	}
}
