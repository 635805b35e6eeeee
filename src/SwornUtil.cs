/*
 * Holds shared sworn state that the proxy, window and panels read and write, lazily caches two
 * config tables, and builds partner names from the current team.
 */
using System.Collections.Generic;
using AssemblyCSharp;
public class SwornUtil
{
	public static bool isSworned = false;
	public static int memberCount = 0;
	public static int openIndex;
	public const int maxSwornLvl = 20;
	public static bool dontAsk = false;
	public const int SWORN_LVL = 30;
	private static Dictionary<string,object> swornConfig;
	private static Dictionary<string,object> swornMissionConfig;
	public static Dictionary<string,object> getSwornConfig()
	{
		// Loaded on the first call and reused afterwards; getSwornMissionConfig caches in the same
		// way.
		if(swornConfig==null)
		{
			swornConfig = ConfigManager.getInstance().getMiniJson("brother");
		}
		return swornConfig;
	}
	public static Dictionary<string,object> getSwornMissionConfig()
	{
		if(swornMissionConfig==null)
		{
			swornMissionConfig = ConfigManager.getInstance().getMiniJson("brother_task");
		}
		return swornMissionConfig;
	}
	public static List<string> getPartnerNameList()
	{
		List<string> list = new List<string>();
		List<TeamMemVo> mems = PlayerData.getInstance ().data.teamVo.mems;
		for (int i=0; i<mems.Count; i++) {
			// Skips the local player's own role id so that only partners remain.
			if(mems[i].id!=PlayerData.getInstance().data.roleId)
				list.Add (mems [i].name);
		}
		return list;
	}
	internal static string getPartnerName()
	{
		string str = "";
		List<string> list = getPartnerNameList();
		// Joins at most the first two partner names with 、.
		if(list.Count>0) str = list[0];
		if(list.Count>1)str += "、"+list[1];
		return str;
	}
}
