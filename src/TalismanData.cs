/*
 * Static helpers for talismans: lazily cached "talisman" and "player_skill" configs, display text
 * for a rank or soul level, and a combat power computed from config attributes at the talisman's
 * current level. ToVo turns a server ProtoTalisman into a TalismanVo. The VO's isUpgrade flag
 * decides whether the power calculation reads the rank track or the quality track.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using Proto;
using AssemblyCSharp;

public class TalismanData
{
    /// <summary>
    /// Each cache is filled on first access and never reloaded.
    /// </summary>
    static Dictionary<string, object> config;
    static Dictionary<string, object> skillConfig;

    public static int lastRankStar = -1;
    public static int lastQualityStar = -1;

    /// <summary>
    /// Caps used by GetLvlName: at or above them the name uses the capped tier and text 108440.
    /// </summary>
    public static int maxUpgradeLvl = 70;
    public static int maxSoulLvl = 20;

    /// <summary>
    /// 获取config,并存储，方便下次使用
    /// </summary>
    /// <returns>The config.</returns>
    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("talisman");
        }
        return config;
    }

    public static Dictionary<string, object> SkillConfig()
    {
        if (skillConfig == null)
        {
            skillConfig = ConfigManager.getInstance().getMiniJson("player_skill");
        }
        return skillConfig;
    }

    public static TalismanItem selectItem;

    /// <summary>
    /// 获取法宝星级
    /// </summary>
    /// <returns>The lvl name.</returns>
    /// <param name="lvl">法宝的等级.</param>
    public static string GetLvlName(int lvl, bool isUpgrade = true)
    {
        // Levels come in tens: tier job = lvl/10+1 and step level = lvl%10. Upgrade example: lvl
        // 23 gives job 3 and step 3, formatting 108429 with texts 108433 and 108433. lvl 20 gives
        // step 0 and formats 108428 with 108433 alone. Soul names take the tier from text
        // 108420+job.
        int job = lvl / 10 + 1;
        int level = lvl % 10;
        if (isUpgrade)
        {
            if (lvl < maxUpgradeLvl)
            {
                if (level != 0)
                    return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + job), LanUtil.getValue(108430 + level));
                else
                    return string.Format(LanUtil.getValue("108428"), LanUtil.getValue(108430 + job));
            }
            // Upgrade levels of 70 or more use text 108437 for the tier.
            return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + maxUpgradeLvl / 10), LanUtil.getValue(108440));
        }
        else
        {
            if (lvl < maxSoulLvl)
            {
                if (level != 0)
                    return string.Format(LanUtil.getValue("108430"), LanUtil.getValue(108420 + job), LanUtil.getValue(108430 + level));
                else
                    return LanUtil.getValue(108420 + job);
            }
            // Soul levels of 20 or more use text 108422 for the tier.
            return string.Format(LanUtil.getValue("108430"), LanUtil.getValue(108420 + maxSoulLvl / 10), LanUtil.getValue(108440));
        }
    }

    /// <summary>
    /// 获取加成后的战力
    /// </summary>
    /// <returns>The force with talisman.</returns>
    /// <param name="data">Data.</param>
    public static int GetForceWithTalisman(TalismanVo data)
    {
        if (data == null) return 0;
        double force = 0;
        var pro = new Dictionary<string, int>{
                    {"attack", 0},
                    {"health", 0},
                    {"defence", 0},
            
                    {"crit", 0},
                    {"hit", 0},
                    {"dodge", 0},
                    {"toughness", 0},
                    {"magic", 0}
        };
        Dictionary<string, object> tPro;
        int level=0;
        // The rank track reads rankInfo at rankLvl; the quality track reads qualityInfo at
        // qualityLvl.
        if (data.isUpgrade)
        {
            tPro = JsonUtil.getMiniObject(getConfig(),data.id+".rankInfo") as Dictionary<string, object>;
            level = data.rankLvl;
        }
        else
        {
            tPro = JsonUtil.getMiniObject(getConfig(),data.id+".qualityInfo") as Dictionary<string, object>;
            level = data.qualityLvl;
        }
        var propo = JsonUtil.getMiniObject(tPro, "pro") as Dictionary<string, object>;
        for (int i = 0; i < propo.Count; i++)
        {
            string name = propo.Keys.ToArray()[i];
            // Each attribute value is looked up under the key "name.level", for example "attack.5"
            // at level 5, and ReCalculatePro folds it into pro.
            int value    = JsonUtil.getInt(propo, name + "." + level);
            IntensifyUtil.ReCalculatePro(pro, name, value);
        }

        // Example: attack 100, defence 40, health 500 and the rest 0 give 100 + 40 + 10 = 150,
        // doubled to 300. health 525 gives 150.5, doubled to 301 before the int cast drops any
        // fraction.
        force += pro["attack"] + (pro["defence"] + pro["defence"]) / 2 + pro["health"] / 50f + pro["magic"] / 100f;
        force += pro["hit"] * 2 + pro["dodge"] * 2 + pro["crit"] + pro["toughness"];
        force *= 2;
        return (int)force;
    }

    /// <summary>
    /// A talisman of a server reply as the windows read it; isUpgrade tells which window's track it
    /// belongs to.
    /// </summary>
    public static TalismanVo ToVo(ProtoTalisman info, bool isUpgrade)
    {
        TalismanVo vo = new TalismanVo();
        vo.id = info.id;
        vo.activityState = info.activityState;
        vo.rankLvl = info.rankLvl;
        vo.rankGrade = info.rankGrade;
        vo.rankStar = info.rankStar;
        vo.rankValue = info.rankValue;
        vo.qualityLvl = info.qualityLvl;
        vo.qualityGrade = info.qualityGrade;
        vo.qualityStar = info.qualityStar;
        vo.qualityValue = info.qualityValue;
        vo.skillLvl = info.skillLvl;
        // The caller picks isUpgrade; GetForceWithTalisman uses it to choose between the rank and
        // quality tracks.
        vo.isUpgrade = isUpgrade;
        return vo;
    }
}
