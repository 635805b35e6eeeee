/// <summary>
/// Static state shared across the feature; FactionVSProxy fills combatResultData.
/// </summary>
public class FactionVSData  {
    public static int serverId;
    public static int areaId;
    public static int roleId;
    public static long factionId;
    public static Proto.Proto80400324 combatResultData;
}
