using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The hegemony brawl (scene 30201): entering it, its ranking pages, the colour of a
	/// faction's names, and the player's death there.
	/// </summary>
	public static class HegemontUtil
	{
		private static int rankPage = 1;

		public static void enterHegemont()
		{
			AppFacade.getInstance().SendNotification("sEnterHegemont");
		}

		/// <summary>The ranking page to ask for: pageType 1 the next, 2 the previous, else the first.</summary>
		public static int getfubenRankNextPage(int pageType)
		{
			if (pageType == 1) rankPage++;
			else if (pageType == 2) rankPage = Mathf.Max(1, rankPage - 1);
			else rankPage = 1;
			return rankPage;
		}

		/// <summary>Own faction's names are green, others red.</summary>
		public static Color getColorByFactionId(long factionId)
		{
			return factionId != 0 && factionId == PlayerData.getInstance().data.factionVo.index ? Color.green : Color.red;
		}

		/// <summary>After the player's death the own rank is asked for again.</summary>
		public static void deadHandler()
		{
			AppFacade.getInstance().SendNotification("sRankHegemont");
		}
	}
}
