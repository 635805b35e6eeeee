using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's worn equipment (by part, the player's equipList), the refine suit state, the
	/// highest equipment level, and levels with rebirths (rebirths x 1000 + level) as text.
	/// </summary>
	public class PlayerInfoUtil
	{
		public class RefineSuit
		{
			public int is_activity;
		}

		public static RefineSuit refineSuit = new RefineSuit ();

		public static Dictionary<int, EquipVO> equipList {
			get { return PlayerData.getInstance ().data.equipList; }
		}

		/// <summary>
		/// The level an upgrade of the last row of the upgrade cost table reaches: rows at 20, 30
		/// ... 90 give 100.
		/// </summary>
		public static int max_equpi {
			get {
				List<object> rows = JsonUtil.getMiniObject (IntensifyConfig.getConfig (), "2.uprising_cost") as List<object>;
				if (rows == null || rows.Count == 0)
					return 0;
				int last = 0, prev = 0;
				for (int i = 0; i < rows.Count; i++) {
					int lvl = JsonUtil.getInt (rows [i], "equip_lvl");
					if (lvl > last) {
						prev = last;
						last = lvl;
					} else if (lvl < last && lvl > prev) {
						prev = lvl;
					}
				}
				return prev > 0 ? last + (last - prev) : last;
			}
		}

		/// <summary>
		/// 2035 gives the rebirth text for 2 and 35 (language entry 110516); 35 gives "35".
		/// </summary>
		public static string ChangeLvl (int lvl)
		{
			if (lvl >= 1000)
				return string.Format (LanUtil.getValue (110516), lvl / 1000, lvl % 1000);
			return lvl.ToString ();
		}
	}
}
