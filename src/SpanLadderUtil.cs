/*
 * Shared state and text helpers for the ladder screens: cached config, the last award message,
 * fight data, the open flag, and functions that build division text. getDivision looks up division
 * names from a comma-separated language entry.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;

public class SpanLadderUtil
{
    /// <summary>
    /// Indexed by the division or lvl value from the server, so each value used must be within the
    /// number of comma-separated names.
    /// </summary>
    public static  string[] divisionArr = LanUtil.getValue(112305).Split(',');

    public static int currType;
    public static int currPage;
    private static Dictionary<string, object> _config;
    /// <summary>
    /// Loads the "SpanLadder" mini-JSON on first access and caches it; a null result causes another
    /// load on the next access.
    /// </summary>
    public static Dictionary<string, object> config
    {
        get
        {
            if (_config == null)
            {
                _config = ConfigManager.getInstance().getMiniJson("SpanLadder");
            }
            return _config;
        }
    }

    internal static string getDivision(ProtoLadderRank data, int subRank)
    {
        // A sub-level of 0 uses a separate format that shows only subRank; otherwise the sub-level
        // name comes from key 108430 + sub_lvl, for example 108432 when sub_lvl is 2.
        if (data.sub_lvl == 0) return string.Format(LanUtil.getValue(112306), subRank);
        return string.Format(LanUtil.getValue(112307), divisionArr[data.lvl], LanUtil.getValue(108430 + data.sub_lvl), subRank);
    }

    public static Proto50102002 AwardMsg;

    public static string getDivision(int division, int level, int score) {
        // Uses the same layout as the rank overload: level 0 gives score-only text, and other
        // levels add the division name and the level name.
        if (level == 0) return string.Format(LanUtil.getValue(112308), score);
        return string.Format(LanUtil.getValue(112309), divisionArr[division], LanUtil.getValue(108430 + level),score);
    }

    public static Proto80102003 fightPlayersData;
    public static Proto80102002 fightInfoData;
    public static bool isOpen;

    /// <summary>
    /// With level 0 it returns fixed text with no division name, so divisionArr is not read.
    /// </summary>
    internal static string getDivision(int division, int level) {
        if (level == 0) return LanUtil.getValue(112310);
        return string.Format(LanUtil.getValue(112311), divisionArr[division], LanUtil.getValue(108430 + level));
    }
}
