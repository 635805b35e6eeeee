/*
 * Describes an equipment item by adding part, career, combat stats, enhancement, jewels, wash data
 * and fashion to ToolVO's shared fields. getInstanceEquipVo fills the instance it is given from
 * the pack config entry for an item id and returns that same instance, so it changes this object
 * only when this object is passed in. isWashed reads washInfo, which is assigned elsewhere.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;
public class EquipVO : ToolVO
{
    public int part = 0;
    public int career = 0;
    public string _srcCid = "";
    public Dictionary<string, object> efffects;
    public int attack = 0;
    public int defence = 0;
    public int hp = 0;
    public int hit = 0;
    public int dodge = 0;
    public int crit = 0;
    public int toughness = 0;
    public int magic = 0;

    public int wearLvl = 0;
    public int luckValue;
    public int intensifyLevel = 0;//强化等级
    public List<Proto.ProtoPairObj> jewel_list = new List<Proto.ProtoPairObj>();
    public List<Proto.ProtoPairObj> specialJewel = new List<Proto.ProtoPairObj>();
    public EquipWashInfo washInfo;
    public List<EquipWashGroupVO> superInfo = new List<EquipWashGroupVO>();//附加属性表
    public FashionVo fashionVo;

	public float increaseHrut;	// 直接增加伤害
	public float reduceHurt;// 直接减免伤害
	public string material;	// 特效材质

    public EquipVO()
    {
        // Equipment starts with serverMore true, while ToolVO defaults it to false.
        serverMore = true;
    }

    /// <summary>
    /// False when washInfo is null or currWashInfo is empty; otherwise true only if the first
    /// entry's currPro is nonzero. Later entries are never read.
    /// </summary>
    public bool isWashed()
    {
        bool isWash = false;
        if (washInfo != null) 
        {
            isWash = washInfo.currWashInfo.Count > 0 && washInfo.currWashInfo[0].currPro != 0;
        }
        return isWash;
    }

    /// <summary>
    /// Assumes the config has an entry for id, because the sub-dictionary below is used without a
    /// null check. Required fields use dotted paths such as "1001.name". Optional keys go through
    /// TryGetValue, so a missing key keeps the field's current value; for example, referenceId
    /// stays -1.
    /// </summary>
    public EquipVO getInstanceEquipVo(EquipVO vo, string id)
    {
        Dictionary<string, object> data = PackConfig.getConfig();
        vo.id = id;
        vo.name = JsonUtil.getString(data, id + ".name");
        vo.part = JsonUtil.getInt(data, id + ".part");
        vo.des = JsonUtil.getString(data, id + ".des");
        vo.use_lvl = JsonUtil.getInt(data, id + ".use_lvl");
        vo.career = JsonUtil.getInt(data, id + ".career");
        vo.color = JsonUtil.getInt(data, id + ".color");

        Dictionary<string, object> dicobj = JsonUtil.getMiniObject(data, id) as Dictionary<string, object>;
        object _value;
        if(dicobj.TryGetValue("wear_lvl", out _value))
        {
            // Each value goes through ToString and int.Parse, so 12 or "12" both give 12, while
            // "12.5" throws FormatException.
            vo.wearLvl = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("referenceId", out _value))
        {
            vo.referenceId = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("srcCid", out _value))
        {
            vo.srcCid = _value.ToString();
        }
        // efffects is replaced only when an effects object exists; otherwise the earlier value
        // stays.
        if (JsonUtil.getMiniObject(data, id + ".effects") != null)
        {
            vo.efffects = JsonUtil.getMiniObject(data, id + ".effects") as Dictionary<string, object>;
        }
        if (dicobj.TryGetValue("vipType", out _value))
        {
            vo.vipType = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("attack", out _value))
        {
            vo.attack = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("defence", out _value))
        {
            vo.defence = int.Parse(_value.ToString());
        }
        // The config key health fills hp.
        if (dicobj.TryGetValue("health", out _value))
        {
            vo.hp = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("hit", out _value))
        {
            vo.hit = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("dodge", out _value))
        {
            vo.dodge = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("crit", out _value))
        {
            vo.crit = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("toughness", out _value))
        {
            vo.toughness = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("attack_min", out _value))
        {
            vo.attack_min = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("attack_max", out _value))
        {
            vo.attack_max = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("defence_min", out _value))
        {
            vo.defence_min = int.Parse(_value.ToString());
        }
        if (dicobj.TryGetValue("defence_max", out _value))
        {
            vo.defence_max = int.Parse(_value.ToString());
        }

        //读取toolIcon配置
        vo.url = UrlManager.ModuleAtlasPath("toolIcon", vo.referenceId == -1 ? id : vo.referenceId.ToString(), "uiatlas");
        // The icon url set above uses id while referenceId is -1; otherwise it uses the referenced
        // id. For example, referenceId 3001 selects icon 3001.
        return vo;
    }

    public string srcCid
    {
        get { return _srcCid; }
        set { _srcCid = value; }
    }
}
