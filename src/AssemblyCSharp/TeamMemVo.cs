namespace AssemblyCSharp
{
	/// <summary>
	/// A member of the player's team, or a player asking to join it; onLine 3 means offline.
	/// </summary>
	public class TeamMemVo
	{
		public long id;
		public string name;
		public int lv;
		public int career;
		public int fighting;
		public int onLine;
		public bool isLeader;
	}
}
