/*
 * Static wing state shared game-wide, and a per-wing record of id, level and progress.
 */
using System.Collections.Generic;
public class WingVO
{
    public static int currentWingId;
    public static List<WingInfo> wingInfoList = new List<WingInfo>();
    public static int wingSkillId;
    public static int wingSkillLvl;
    public static int lastLvl = -1;
    public static int maxLvl = 42;
}

public class WingInfo
{
    public int wingId;
    public int wingLvl;
    public int wingProcess;
}
