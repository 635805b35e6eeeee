/*
 * Static fields shared across the faction warehouse code; FactionWarehouseProxy writes leftTimes
 * whenever a take-out reply succeeds.
 */
using System.Collections;
using AssemblyCSharp;

public class FactionWarehouseUtil
{
    public static Hashtable itemHash;
    //玩家身份
    public static int leaderType;
    public static int leftTimes;
    public static int totleTimes;
    public static int packSize;
}
