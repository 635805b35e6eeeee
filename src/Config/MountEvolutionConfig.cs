// The project's own access to the mount and pet tables (mount, pet, petEvolution, petGrowUp, petSoul, petSkill).
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class MountEvolutionConfig
	{
		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("mount");
		}

		public static Dictionary<string, object> getPetConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("pet");
		}

		public static Dictionary<string, object> getEvolutionConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("petEvolution");
		}

		public static Dictionary<string, object> getGrowUpConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("petGrowUp");
		}

		public static Dictionary<string, object> getSoulConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("petSoul");
		}

		public static Dictionary<string, object> getSkillConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("petSkill");
		}

		/// <summary>
		/// True when the mount table's "illusionMount" list holds the id.
		/// </summary>
		public static bool isIllusionMount (string id)
		{
			List<object> list = JsonUtil.getMiniObject (getConfig (), "illusionMount") as List<object>;
			if (list == null)
				return false;
			for (int i = 0; i < list.Count; i++) {
				if (list [i] != null && list [i].ToString () == id)
					return true;
			}
			return false;
		}
	}
}
