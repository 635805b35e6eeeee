/*
 * Holds the fields shared by item records: name and description, color and level, prices, shop,
 * mall and auction data, stacking and destroy flags, a reference id and min/max stat ranges.
 * EquipVO, KeepsakeVO, PropsVO and InstrumentVO extend it.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
public class ToolVO : ToolBaseVO {

	public string name; // 名称
	public string des;
	public int color;
	public int use_lvl;
	public int type;
	public int winIndex;

	public int vipType;

	/// <summary>
	/// WingIllusionItem shows sysPrice only when it is above zero, and it uses sellMoneyType to
	/// choose the coin sprite.
	/// </summary>
	public int goldPrice = 0;
	public int sysPrice = 0;
	public int sellMoneyType = 0;

	public ShopItemVO shopData = null;
	public MallItemVO mallData = null;

	public List<object> proList;//道具属性
		
	public string outputDes = "";
	public string shortDes;
	
	public AuctionBrowseVO auctionData = null;
	public int auction = 0;
	
	/// <summary>
	/// serverMore true:vo.overlap以vo为准  otherwise js为准
	/// </summary>
	public bool serverMore = false;
	///可堆叠数量
	public int overlap = 1;
	/// 是否可以销毁
	public int cannotDestroy = 0;
    //被引用物品Id
    public int referenceId = -1;
    //是否批量使用
    public bool batchUse = false;
    public int fightSoulValue;
    public int fightSoulExp;

    /// <summary>
    /// EquipVO.getInstanceEquipVo fills these four fields from config keys with the same names.
    /// </summary>
    public int attack_min = 0;
    public int attack_max = 0;
    public int defence_min = 0;
    public int defence_max = 0;
    public List<object> allEmentList;

    public bool isNew = false;
    public int tried_part = 0;//2014-3-12司祭装备皮肤显示 装备部位默认为0,皮肤可穿部位传对应的部位

    public bool isUseEggFuse = false;

    public bool isSoulRefine = false;
	public ToolVO() : base(0, -1, null, 0, null,null, 0,null)
	{		
	}
}
