using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Team invitations waiting behind the team icon (TeamAlert reads type, id, name, lvl,
	/// fighting), and the player's own team.
	/// </summary>
	public class TeamUtil
	{
		public static List<Hashtable> iconList = new List<Hashtable> ();

		/// <summary>
		/// Queues an invitation (type 0) or application and shows the team icon.
		/// </summary>
		public static void addToTeam (int type, long id, string name, int lvl, int fighting)
		{
			Hashtable info = new Hashtable ();
			info ["type"] = type;
			info ["id"] = id;
			info ["name"] = name;
			info ["lvl"] = lvl;
			info ["fighting"] = fighting;
			iconList.Add (info);
			IconVo iconVo = new IconVo ();
			iconVo.type = IconPanel.ICON_TEAM;
			iconVo.data = info;
			iconVo.isRemove = false;
			AppFacade.getInstance ().SendNotification ("sShowIcon", iconVo);
		}

		/// <summary>
		/// Makes a team and invites the player into it.
		/// </summary>
		public static void createTeam (long roleId)
		{
			AppFacade.getInstance ().SendNotification ("sCreateTeam", roleId);
		}

		public static bool isInMyTeam (long roleId)
		{
			TeamVo team = PlayerData.getInstance ().data.teamVo;
			if (team == null || !team.hasTeam)
				return false;
			foreach (TeamMemVo mem in team.mems)
				if (mem.id == roleId)
					return true;
			return false;
		}
	}
}
