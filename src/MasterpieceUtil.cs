/*
 * Static helpers for the masterpiece screens. The masterpiece config is loaded once and cached,
 * acts are looked up in MasterpieceWindow.data, levels are turned into tier-and-star text, and
 * skill descriptions are built from the player_skill config.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MasterpieceUtil {
	private static Dictionary<string,object> config;
	public static List<int> godRingIdList = new List<int>();

	public static Dictionary<string,object> getConfig(){
		if(config == null){
			config = ConfigManager.getInstance().getMiniJson("masterpiece");
		}
		return config;
	}

	public static ProtoFairyAct getAct(int id)
	{
		// Linear search of the loaded acts, so MasterpieceWindow.data must be set. An id that is
		// not found yields a new level-0 act, which is not added to the list.
		foreach(ProtoFairyAct act in MasterpieceWindow.data.fairy_info){
			if(act.id == id) return act;
		}
		return new ProtoFairyAct (){ id = id ,lvl = 0 ,process = 0};
	}

	public static string getLvlString(int lvl)
	{
		// Ten stars per tier: lvl 23 gives tier 3 and star 3, both shown through key 108433. Star
		// 0 uses key 110956 instead. At MAX_LVL or above, the cap's tier is shown with key 108440.
		int orderLv = lvl / 10 + 1;
		int starLv = lvl % 10;
		if(lvl < MasterpiecePanel.MAX_LVL )
		{
			string star = starLv == 0 ? LanUtil.getValue(110956) : LanUtil.getValue( (108430+starLv)) ;
			return string.Format(LanUtil.getValue("108429"),LanUtil.getValue(108430+orderLv),star);
		}
		else
			return string.Format(LanUtil.getValue("108429"),LanUtil.getValue(108430+ (MasterpiecePanel.MAX_LVL / 10 ) ), LanUtil.getValue(108440));
	}

	public static Vector3 getMasterpiecePoint(bool isFashion, int carrer)
	{
		string type = isFashion ? "animalFashionPoint" : "careerPoint";
		
		int x = JsonUtil.getInt(getConfig(),type+"."+carrer+".0");
		int y = JsonUtil.getInt(getConfig(),type+"."+carrer+".1");
		int z = JsonUtil.getInt(getConfig(),type+"."+carrer+".2");
		return new Vector3(x,y,z);
	}

	private static Dictionary<string,object> skill_data;
	public static Dictionary<string,object> getSkillData(){
		// Reloads player_skill on every call rather than reusing skill_data.
		skill_data = ConfigManager.getInstance().getMiniJson("player_skill");
		return skill_data;
	}
	internal static string getSkillDesc(ProtoFairyAct act, bool isCurr)
	{
		int id = act.id;
		string color = isCurr ? "[ffff00]{0}[-]" : "[00ff00]{0}[-]";
		List<string> values = new List<string>();

		List<object> ps = JsonUtil.getMiniObject(getSkillData(),string.Format("{0}.propName",id)) as List<object>;
		string value;
		bool isPercent;
		foreach(object o in ps){
			value = JsonUtil.getString(getSkillData(),
			                           string.Format("{0}.detail.{1}.effect.0."+o,id,act.lvl - (isCurr ? 1 : 0)));
			isPercent = (o as string == "value" || o as string == "percent");
			value = string.Format(color,value + (isPercent ? "%" : ""));
			values.Add(value);
		}

		string reMark = JsonUtil.getString(getSkillData(),string.Format("{0}.reMark",id));
		return string.Format(reMark,values.ToArray());
	}
}
