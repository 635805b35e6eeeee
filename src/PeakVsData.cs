/*
 * Static state shared by the Peak screens; PeakTeamCell reads isLeader, and PeakMemberResultCell
 * reads combatResultData.
 */
using Proto;

public class PeakVSData
{
    public static long teamId = 0;

    public static string teamName;

    public static bool isEnroll = false;

    public static  Proto80101503 combatResultData;

    public static int result;

    public static bool isLeader = false;

    public static bool isOpening = false;

    public static Proto80101508 pairData;
}
