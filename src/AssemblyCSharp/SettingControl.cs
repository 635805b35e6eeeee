using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Decides which other players are drawn: perpormance_level 1 shows none, 2 the five nearest,
	/// 3 ten, 4 twenty. A drawn player gets its rank by distance as priority (smaller first), one
	/// left out gets ZERO_PRIORITY and is hidden with its pet.
	/// </summary>
	public class SettingControl
	{
		public const int ZERO_PRIORITY = int.MaxValue;

		private static SettingControl instance;
		private static readonly int[] SHOW_COUNTS = { 0, 0, 5, 10, 20 };

		public int perpormance_level = 4;
		public bool activities_perpormance = true;

		public static SettingControl getInstance ()
		{
			if (instance == null)
				instance = new SettingControl ();
			return instance;
		}

		public void setUserVisible ()
		{
			if (GlobalVar.player == null)
				return;
			Vector2 self = GlobalVar.player.currentPoint;
			List<UserPlayer> others = new List<UserPlayer> ();
			foreach (UserPlayer p in ThingUtil.playerDic ().Values)
				if (p != null && p != GlobalVar.player)
					others.Add (p);
			others.Sort ((a, b) => Vector2.Distance (a.currentPoint, self).CompareTo (Vector2.Distance (b.currentPoint, self)));
			int level = Mathf.Clamp (perpormance_level, 1, SHOW_COUNTS.Length - 1);
			int shown = SHOW_COUNTS [level];
			for (int i = 0; i < others.Count; i++) {
				int priority = i < shown ? i + 1 : ZERO_PRIORITY;
				others [i].setPerformanceVisible (priority);
				others [i].performancePriority = priority;
				if (others [i].pet != null) {
					others [i].pet.setPerformanceVisible (priority);
					others [i].pet.performancePriority = priority;
				}
			}
		}
	}
}
