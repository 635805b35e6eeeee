using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's team: whether there is one and the player leads it, its state (2 in a dungeon
	/// match), its members and who asks to join.
	/// </summary>
	public class TeamVo
	{
		public bool hasTeam;
		public bool isLeager;
		public int team_state;
		public List<TeamMemVo> mems = new List<TeamMemVo> ();
		public List<TeamMemVo> requestList = new List<TeamMemVo> ();
	}
}
