/*
 * Static helpers over the "fightSoul" config and the player's pack. The config is loaded once and
 * cached; maxLvl, names and per-level attributes are looked up in it by dotted paths.
 * getRefineList collects the refinable items from pack 0, and currCount holds the last item count
 * that FightSoulPanel computed.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using System.Collections;


public class FightSoulUtil
{
    public static int currCount;
    public static int maxLvl 
    {
        // Read from config on every access, not cached.
        get { return JsonUtil.getInt(config, "max_lvl"); }
    }

    private static Dictionary<string, object> _config;
    public static Dictionary<string, object> config 
    {
        get
        {
            // Loaded on first access and kept for the rest of the session; later config changes
            // aren't seen.
            if (_config == null)
            {
                _config = ConfigManager.getInstance().getMiniJson("fightSoul");
            }
            return _config;
        }
    }
    public static string getElementCName(int id)
    {
        return JsonUtil.getString(config, "fightSoul." + id + ".cname");
    }
    public static string getElementName(int id)
    {
        return JsonUtil.getString(config, "fightSoul." + id + ".element");
    }

    public static List<ToolVO> getRefineList()
    {
        List<ToolVO> list = new List<ToolVO>();
        Hashtable packList = PackListUtil.getInstance().getDataProvides(0);
        // Treats the Hashtable as keyed by ints 0..Count-1, so entries under other keys are not
        // reached.
        for (int i = 0; i < packList.Count; i++)
        {
            // Keeps only PropsVO entries flagged for soul refining, added through an as-cast to
            // ToolVO.
            if (packList[i] is PropsVO && (packList[i] as PropsVO).isSoulRefine)
            {
                list.Add(packList[i] as ToolVO);
            }
        }
        return list;
    }
    public static Dictionary<string,int> getPropDic(int id,int lvl)
    {
        Dictionary<string, int> list = new Dictionary<string, int>();
        // Each soul's attr node lists only the stats it has, so the result can hold fewer than
        // seven keys.
        Dictionary<string, object> attrList = JsonUtil.getMiniObject(config, "fightSoul." + id + ".attr") as Dictionary<string, object>;
        int _lvl = 0;
        foreach (var item in attrList)
        {
            // Value path is fightSoul.{id}.attr.{stat}.{lvl}; e.g. id 3, stat "attack", level 2
            // reads fightSoul.3.attr.attack.2.
            _lvl = JsonUtil.getInt(config, "fightSoul." + id + ".attr." + item.Key + "." + lvl);
            list.Add(item.Key, _lvl);
        }
        return list;
    }
}
