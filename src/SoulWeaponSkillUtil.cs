/*
 * Static helpers over two JSON configs: "soulweapon" for costs, max level and skill activation,
 * and "player_skill" for skill text. getConfig and SkillIDList cache their results after the first
 * call, while getSkillData reloads on every call. The string helpers build colour-tagged
 * descriptions and stage/step level names from localized keys, and isCanActivate checks the bag
 * and copper against the summed costs.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class SoulWeaponSkillUtil
{
    private static Dictionary<string, object> config;
    private static Dictionary<string, object> skill_data;
    private static List<int> skillList;

    /// <summary>
    /// Loaded once; later calls return the same dictionary.
    /// </summary>
    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
            config = ConfigManager.getInstance().getMiniJson("soulweapon");
        return config;
    }

    /// <summary>
    /// Not cached: every call, including each loop pass in getSkillDesc, fetches "player_skill"
    /// again.
    /// </summary>
    public static Dictionary<string, object> getSkillData()
    {
        skill_data = ConfigManager.getInstance().getMiniJson("player_skill");
        return skill_data;
    }

    /// <summary>
    /// Each key listed in "&lt;skillId&gt;.propName" supplies one value from
    /// "detail.&lt;level&gt;.effect.0", wrapped in yellow (current) or green (next). The values
    /// then fill reMark's {0}, {1}… placeholders in the same order.
    /// </summary>
    internal static string getSkillDesc(int skillId, int level, bool isCurr)
    {
        string head = isCurr ? "[ffff00]{0}[-]" : "[00ff00]{0}[-]";
        List<string> propList = new List<string>();
        //获取所有属性集合
        List<object> keyList = JsonUtil.getMiniObject(getSkillData(), skillId + ".propName") as List<object>;
        foreach (object itemKey in keyList)
        {
            string value = JsonUtil.getString(getSkillData(), "" + skillId + ".detail." + level + ".effect.0." + itemKey);
            // Only the keys "value" and "percent" get a "%" suffix.
            bool isPerTrue = (itemKey as string) == "value" || (itemKey as string) == "percent";
            value = String.Format(head, value + (isPerTrue ? "%" : ""));

            propList.Add(value);
        }

        string reMark = JsonUtil.getString(getSkillData(), "" + skillId + ".reMark");
        return String.Format(reMark, propList.ToArray());
    }

    /// <summary>
    /// Below 70, levels map to block index lvl/10 + 1 and step lvl % 10. Example: 23 gives index 3
    /// and step key 108433, while 30 gives index 4 and the special step text 110956.
    /// </summary>
    public static string getLvlString(int lvl)
    {
        int index = lvl / 10 + 1;
        int step = lvl % 10;
        if (lvl < 70)
        {
            string stepText = step == 0 ? LanUtil.getValue(110956) : LanUtil.getValue((108430 + step));
            return String.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + index), stepText);
        }
        else
        {
            // Every level from 70 up shows the same fixed text.
            return String.Format(LanUtil.getValue("108429"), LanUtil.getValue((108437)), LanUtil.getValue(108440));
        }
    }

    internal static string getSkillName(int skillId)
    {
        return JsonUtil.getString(getSkillData(), "" + skillId + ".name");
    }

    /// <summary>
    /// Built on first access from "skill_activate.0.1" through "skill_activate.3.1" (four IDs) and
    /// kept for the rest of the run.
    /// </summary>
    public static List<int> SkillIDList
    {
        get
        {
            if (skillList == null)
            {
                skillList = new List<int>();
                for (int i = 0; i < 4; i++)
                {
                    int skillId = JsonUtil.getInt(getConfig(), String.Format("skill_activate.{0}.1", i));
                    skillList.Add(skillId);
                }
            }
            return skillList;
        }
    }

    internal static bool isCanActivate(Proto.Proto51403101 data, int level)
    {
        int itemNeed = 0;
        int copperNeed = 0;
        // Sums the item and copper costs for every level from data.level through level inclusive;
        // if data.level is greater than level, both sums stay 0 and only non-negative stock is
        // needed.
        for (int i = data.level; i <= level; i++)
        {
            itemNeed += JsonUtil.getInt(getConfig(), "cost." + i + ".0");
            copperNeed += JsonUtil.getInt(getConfig(), "cost." + i + ".1");
        }

        long myCopper = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
        bool hasItems = PackListUtil.getInstance().getVoInBag("201300014").counts >= itemNeed;
        bool hasMoney = myCopper >= copperNeed;
        return hasItems && hasMoney;
    }
}
