namespace AssemblyCSharp
{
	/// <summary>
	/// A faction's row in the faction fighting ranking.
	/// </summary>
	public class FactionFightingFactionListItemVO
	{
		public int rank;
		public long factionId;
		public string factionName;
		public string leaderName;
		public int factionForce;
		public int factionScore;
	}
}
