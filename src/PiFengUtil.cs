/*
 * Static helpers for the pifeng feature. The pifeng config is loaded once from ConfigManager and
 * cached in a static field, and the config lookups here go through getConfig. The other helpers
 * format a level as grade and step text, check whether an id appears under appliances_list, and
 * pick a display offset either from a fashion entry or per career. getLvlString depends on
 * PiFengPanel.MAX_LVL, which only a panel's Start sets.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class PiFengUtil : MonoBehaviour
{    
    public const string WIND_ATTACK = "wind_attack";
    public const string FIRE_ATTACK = "fire_attack";
    public const string WATER_ATTACK = "water_attack";
    public const string RAY_ATTACK = "ray_attack";
    public const string ICE_ATTACK = "ice_attack";
    public const string WIND_DEFANCE = "wind_defence";
    public const string FIRE_DEFANCE = "fire_defence";
    public const string WATER_DEFANCE = "water_defence";
    public const string RAY_DEFANCE = "ray_defence";
    public const string ICE_DEFANCE = "ice_defence";

    public const string WIND_ATTACK_MULTI = "wind_attack_multi";
    public const string FIRE_ATTACK_MULTI = "fire_attack_multi";
    public const string WATER_ATTACK_MULTI = "water_attack_multi";
    public const string RAY_ATTACK_MULTI = "ray_attack_multi";
    public const string ICE_ATTACK_MULTI = "ice_attack_multi";
    public const string WIND_DEFANCE_MULTI = "wind_defence_multi";
    public const string FIRE_DEFANCE_MULTI = "fire_defence_multi";
    public const string WATER_DEFANCE_MULTI = "water_defence_multi";
    public const string RAY_DEFANCE_MULTI = "ray_defence_multi";
    public const string ICE_DEFANCE_MULTI = "ice_defence_multi";

	/// <summary>
	/// Filled on the first getConfig call and kept in this static field afterwards.
	/// </summary>
	private static Dictionary<string,object> config;//读取配置表

    //神环套装属性
    public static List<int> godRingIdList=new List<int>();

    private static Dictionary<string, object> skill_data; 

    /// <summary>
    /// 获取配置表
    /// </summary>
    /// <returns></returns>
	public static Dictionary<string,object> getConfig()
	{
		// ConfigManager is queried only while the cache is still null.
		if (config == null) {
			config = ConfigManager.getInstance ().getMiniJson ("pifeng");
		}
		return config;
	}

    /// <summary>
    /// 获取字符串等级
    /// </summary>
    /// <param name="lvl">等级</param>
    /// <returns></returns>
    public static string getLvlString(int lvl)
    {
        // Level 23 gives grade 3 and step 3, both read from key 108433. Level 20 has step 0, so
        // its step text uses key 110956.
        int grade = lvl / 10 + 1;
        int step = lvl % 10;
        // Until a panel has started, MAX_LVL is 0, so every non-negative level takes the cap
        // branch below.
        if (lvl < PiFengPanel.MAX_LVL)
        {
            string stepText = (step == 0) ? LanUtil.getValue(110956) : LanUtil.getValue(108430 + step);
            return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + grade), stepText);
        }
        else return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + PiFengPanel.MAX_LVL / 10), LanUtil.getValue(108440));
    }

    /// <summary>
    /// 获得技能数据表
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, object> getSkillData()
    {
        // Unlike getConfig, this queries ConfigManager again on every call and overwrites
        // skill_data.
        skill_data = ConfigManager.getInstance().getMiniJson("player_skill");
        return skill_data;
    }


    /// <summary>
    /// 判断是否是侍灵
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool isShengLing(string id)
    {
        // Ids are matched as strings: each list entry is turned into text with ToString before the
        // comparison.
        List<object> _appliList = JsonUtil.getMiniObject(getConfig(), "appliances_list") as List<object>;
        for (int i = 0; i < _appliList.Count; i++)
        {
            if (id == _appliList[i].ToString())
            {
                return true;
            }
        }
        return false;
    }    
    
    /// <summary>
    /// 获取 法阵坐标  因为对时装而言 配置表里的坐标 就会 根据 时装的不同偏移
    /// </summary>
    /// <param name="fashion">法阵时装</param>
    /// <param name="isUI">显示在主界面还是场景里</param>
    /// <param name="carrer">职业id</param>
    /// <returns>偏移量</returns>
    public static Vector3 getPiFengPosition(EquipVO fashion, bool isUI, int carrer)
    {
        // No fashion, or an empty _srcCid, falls back to the per-career offset under
        // careerPoint.<career>.0 to .2.
        if (null == fashion || string.IsNullOrEmpty(fashion._srcCid))  //无 特殊法阵
        {
            string rootStr = "careerPoint";
            int offsetX = JsonUtil.getInt(PiFengUtil.getConfig(), rootStr  + "." + carrer + ".0");
            int offsetY = JsonUtil.getInt(PiFengUtil.getConfig(), rootStr  + "." + carrer + ".1");
            int offsetZ = JsonUtil.getInt(PiFengUtil.getConfig(), rootStr  + "." + carrer + ".2");
            return new Vector3(offsetX, offsetY, offsetZ);
        }

        string fId = fashion._srcCid;//高级法阵 皮肤id
        Dictionary<string, object> dic = PiFengUtil.getConfig()["fashionDic"] as Dictionary<string, object>;//法阵配置表
        // A skin id such as 12_3 is cut at the first underscore to its prefix 12; an id without an
        // underscore is used whole.
        string curShapeId = fId.Contains("_") ? fId.Remove(fId.IndexOf('_')) : fId;//星星纹饰  霸王龙
        List<object> list = new List<object>();
        if (dic.ContainsKey(curShapeId))
        {
            if (isUI)//主界面上
            {
                // The path is fashionDic.<id>.ui for the main interface and fashionDic.<id>.scene
                // otherwise. Its list holds x, y and z, each read with int.Parse.
                list = JsonUtil.getMiniObject(PiFengUtil.getConfig(), string.Format("fashionDic.{0}.ui", long.Parse(curShapeId))) as List<object>;
                return new Vector3(int.Parse(list[0].ToString()), int.Parse(list[1].ToString()), int.Parse(list[2].ToString()));
            }
            else//场景里
            {
                list = JsonUtil.getMiniObject(PiFengUtil.getConfig(), string.Format("fashionDic.{0}.scene", long.Parse(curShapeId))) as List<object>;
                return new Vector3(int.Parse(list[0].ToString()), int.Parse(list[1].ToString()), int.Parse(list[2].ToString()));
            }
        }
        else
        {
            // Shapes missing from fashionDic use the same career offset as the no-fashion case.
            string rootStr = "careerPoint";
            int offsetX = JsonUtil.getInt(PiFengUtil.getConfig(), rootStr + "." + carrer + ".0");
            int offsetY = JsonUtil.getInt(PiFengUtil.getConfig(), rootStr + "." + carrer + ".1");
            int offsetZ = JsonUtil.getInt(PiFengUtil.getConfig(), rootStr + "." + carrer + ".2");
            return new Vector3(offsetX, offsetY, offsetZ);
        }
    }
}
