/*
 * Static helpers over two configs: "godRing", loaded on the first getConfig call and then cached,
 * and "player_skill", which getSkillData reloads on every call. getGodRingType finds which group
 * of "ring_list" holds a ring, and the group number prefixes the stat and skill keys. getSkillDesc
 * fills a skill's remark template with coloured values, and carrerGodRing checks a ring against
 * the player's career list.
 */
using System.Collections.Generic;
using AssemblyCSharp;

public class GodRingUtil
{
	private static Dictionary<string, object> config;

	private static Dictionary<string, object> skill_data;

	public static List<int> godRingIdList = new List<int>();

	public static Dictionary<string, object> getConfig()
	{
		if (config == null)
		{
			config = ConfigManager.getInstance().getMiniJson("godRing");
		}
		return config;
	}

	public static Dictionary<string, object> getSkillData()
	{
		return skill_data = ConfigManager.getInstance().getMiniJson("player_skill");
	}

	/// <summary>
	/// Returns the 1-based index of the first group containing id, e.g. 3 for the third list, or 0
	/// if no group has it.
	/// </summary>
	public static int getGodRingType(int id)
	{
		List<object> ringGroups = JsonUtil.getMiniObject(getConfig(), "ring_list") as List<object>;
		for (int i = 0; i < ringGroups.Count; i++)
		{
			List<object> ringIds = ringGroups[i] as List<object>;
			for (int j = 0; j < ringIds.Count; j++)
			{
				if (System.Convert.ToInt32(ringIds[j]) == id)
				{
					return i + 1;
				}
			}
		}
		return 0;
	}

	internal static string getSkillDesc(GodRingData data, bool isCurr)
	{
		int skillId = JsonUtil.getInt(getConfig(), getGodRingType(data.id) + ".skill_id");
		string colorFormat = isCurr ? "[ffff00]{0}[-]" : "[00ff00]{0}[-]";
		List<string> effectTexts = new List<string>();
		List<object> propNames = JsonUtil.getMiniObject(getSkillData(), $"{skillId}.propName") as List<object>;
		foreach (object item in propNames)
		{
			// The detail index is data.id % 10, minus 1 for the current value, e.g. id 1023 gives
			// 3 for the next value and 2 for the current one.
			string effectText = JsonUtil.getString(getSkillData(), string.Format(skillId + ".detail.{0}.effect.0." + item, data.id % 10 - (isCurr ? 1 : 0)));
			// Only "use_rate" and "percent" values get a "%" suffix.
			bool isPercent = (item as string) == "use_rate" || (item as string) == "percent";
			effectText = string.Format(colorFormat, effectText + (isPercent ? "%" : ""));
			effectTexts.Add(effectText);
		}
		string remarkFormat = JsonUtil.getString(getSkillData(), $"{skillId}.reMark");
		// The remark is a format string whose {0}, {1}, … receive the coloured values in propName
		// order.
		return string.Format(remarkFormat, effectTexts.ToArray());
	}

	public static bool carrerGodRing(int id)
	{
		// Career is offset by one to index the config, e.g. career 1 reads "carrer.0".
		List<object> list = JsonUtil.getMiniObject(getConfig(), "carrer." + (PlayerData.getInstance().data.career - 1)) as List<object>;
		foreach (object item in list)
		{
			if (System.Convert.ToInt32(item) == id)
			{
				return true;
			}
		}
		return false;
	}
}
