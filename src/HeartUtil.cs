/*
 * Reads the "heart" and "player_skill" JSON configs and provides helpers built on them.
 * getSkillDesc fills a skill's description template with coloured effect values for one level.
 * isCanActivate checks whether owned items and money cover every level cost over a range.
 */
using System.Collections.Generic;
using AssemblyCSharp;

using Proto;

public class HeartUtil
{
	private static Dictionary<string, object> config;
    private static Dictionary<string, object> skill_data;
	public static Dictionary<string, object> getConfig()
	{
		// The heart config is loaded once and cached for later calls.
		if (config == null)
        config = ConfigManager.getInstance().getMiniJson("heart");
		return config;
	}

    /// <summary>
    /// The player_skill config is fetched again on each call.
    /// </summary>
    public static Dictionary<string, object> getSkillData()
    {
            skill_data = ConfigManager.getInstance().getMiniJson("player_skill");
        return skill_data;
	}

    /// <summary>
    /// Gets each name in "&lt;id&gt;.propName", reads its value from
    /// "&lt;id&gt;.detail.&lt;level&gt;.effect.0.&lt;name&gt;", and colours it yellow for current
    /// or green for next. The values then fill the "&lt;id&gt;.reMark" template in order, so the
    /// first name fills {0}, the second fills {1}, and so on.
    /// </summary>
    internal static string getSkillDesc(int skillId, int level, bool isCurr)
    {
        string keyColor = isCurr ? "[ffff00]{0}[-]" : "[00ff00]{0}[-]";//if "isCurr" current level's prop in keyColor.else next 

        List<string> values = new List<string>();//get prop

        List<object> propName = JsonUtil.getMiniObject(getSkillData(), string.Format("{0}.propName", skillId)) as List<object>;
        foreach (object key in propName)
        {
            var prop = JsonUtil.getString(getSkillData(), string.Format("{0}.detail.{1}.effect.0." + key, skillId, level));

            string value = string.Format(keyColor, prop);
            values.Add(value);
        }
        string str = JsonUtil.getString(getSkillData(), string.Format("{0}.reMark", skillId));
        return string.Format(str, values.ToArray());
    }

	internal static bool isCanActivate(Proto.Proto51403101 data,int level)
	{
		int costItem = 0;
		int costMoney = 0;
		// The range is inclusive at both ends. Example: data.level 5 and level 7 add cost entries
		// 5, 6 and 7.
		for (int i = data.level; i <= level; i++)
		{
			costItem += JsonUtil.getInt(getConfig(),"cost."+i+".0");
			costMoney += JsonUtil.getInt(getConfig(), "cost." + i + ".1");
		}
		long hasMoney = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
		bool isEnoughItem = PackListUtil.getInstance().getVoInBag("201300014").counts >= costItem;
		bool isEnoughMoeny = hasMoney>=costMoney;
		// Returns true only when both the material count and the combined copper cover the summed
		// costs.
		return !isEnoughItem?false:isEnoughMoeny;
	}
}
