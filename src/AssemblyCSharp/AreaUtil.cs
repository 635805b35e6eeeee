using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The arena's data: the player's rank and counters, the opponents, the battle reports, the
	/// last result, and the steps the arena window takes.
	/// </summary>
	public static class AreaUtil
	{
		public static int rank;
		public static int fighting;
		public static int left_times;
		public static int left_coolTime;
		public static int next_time;
		public static int anima;
		public static int bind_copper;
		public static bool have_reward;

		/// <summary>Opponents (AreaVo) in rank order.</summary>
		public static List<object> listData = new List<object>();
		/// <summary>Battle reports, newest first.</summary>
		public static List<AreaBottomVo> bottomData = new List<AreaBottomVo>();
		/// <summary>Streak announcement waiting for the arena window.</summary>
		public static DoubleKillVo doubleSkillVo;

		public static bool isBeginGame;
		public static bool isAutoBuy;
		public static bool haveClickBeStrongButton;

		public static bool isWin;
		public static int addnima;
		public static int addExp;
		public static int resultRank;
		public static int rankChange;

		public static void autoFight()
		{
			AppFacade.getInstance().SendNotification("sFightArea");
		}

		/// <summary>Centres the view on the player when the arena scene shows.</summary>
		public static void moveCam()
		{
			if (GlobalVar.player != null) GlobalVar.player.updateSceneXY();
		}

		public static void clear()
		{
			listData.Clear();
			bottomData.Clear();
			doubleSkillVo = null;
		}
	}
}
