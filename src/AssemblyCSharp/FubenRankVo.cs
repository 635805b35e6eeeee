/*
 * Data for one row of a dungeon ranking; the four colors default to white, so a row without
 * explicit colors is drawn in white.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FubenRankVo
	{
		public Color indexColor = Color.white;
		public Color nameColor = Color.white;
		public Color valueColor = Color.white;
		public Color killColor = Color.white;
		
		public long index;
		public string name;
		public string value;
		public long playerID; 
		public string realName;

		public int px;
		public int py;

		public long roleId;
		public int camp_id;

		public long factionId;

		public int kill;
	}
}
