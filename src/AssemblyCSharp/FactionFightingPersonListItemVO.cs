namespace AssemblyCSharp
{
	/// <summary>
	/// A player's row in the faction fighting ranking.
	/// </summary>
	public class FactionFightingPersonListItemVO
	{
		public int rank;
		public long playerId;
		public string playerName;
		public string factionName;
		public int force;
		public int score;
	}
}
