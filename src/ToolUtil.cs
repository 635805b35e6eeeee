/*
 * Static item helpers. They classify item ids by their leading digits, read per-item fields from
 * the pack config, check bag counts for materials, and build colored name and material strings for
 * UI labels. Config lookups return -1, an empty string or false when the lookup throws or the
 * field is absent. The material-string builders share the static textItemVO, refilling it on each
 * call, and can hook a label so that a click opens the item's detail window. The color lists are
 * indexed by an item's color value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/**游戏世界工具类**/
public class ToolUtil {
	public const int UN_BIND = 0;
	public const int USE_BIND = 1;
	public const int BINDED = 2;
	public const int BINDED_FOREVER=4;
	public const int EQUIP = 1;
	public const int PROPS = 2;
	public const int DRUG = 200;
	public const int MATERIAL = 201;

	public static string[] BIND_TYPE_ARR = new string[]{LanUtil.getValue(107000), LanUtil.getValue(107001), LanUtil.getValue(107002)};
	
	public static string[] Money = new string[]{LanUtil.getValue(107022), LanUtil.getValue(107023), LanUtil.getValue(107024), LanUtil.getValue(107025)};
	
	/// <summary>
	/// The last two entries are Color values converted to Color32 on assignment. The conversion
	/// clamps each channel to 0..1 before scaling, so 252f becomes 255 and the missing alpha
	/// becomes 255.
	/// </summary>
	public static Color32[] Quas = new Color32[]{
		new Color32(0, 0, 0, 255),
		new Color32(255, 255, 255, 255),
		new Color32(0, 255, 0, 255),
		new Color32(0, 102, 255, 255),
		new Color32(255, 0, 255, 255),
		new Color32(255, 127, 0, 255),
		new Color(255f, 0f, 0f, 255f),
		new Color(252f, 255f, 0f)
	};
	/// <summary>
	/// QuasInt and QuasIntLight are parallel by color index. ChangeEquipItemName swaps one for the
	/// other, and each name builder picks one set.
	/// </summary>
	public static string[] QuasInt = new string[]{"000000", "ffffff", "00ff00", "00deff", "ff58e5", "ffb414", "f33b31", "FCFF00"};
	public static string[] QuasIntLight = new string[]{"000000", "ffffff", "229a26", "1f9fbb", "d526d7", "eb7c2b", "ff0000", "FCFF00"};
	public static int[] QuasUnit = new int[]{15263688, 65280, 26367, 16711935, 16744192, 16711680};
	
	
	/// <summary>
	/// This is a third color set by the same index, used for equipment names and prompt-window
	/// names.
	/// </summary>
	public static string[] equipPrompt = new string[]{"000000", "ffffff", "1eff00", "295cdf", "eb01bd", "fec822", "ff0000", "FCFF00"};
	/// <summary>
	/// Twelve labels follow an empty first entry, matching in count the part constants PART_SHOULER
	/// (1) through PART_GLOVE (12).
	/// </summary>
	public static string[] partLabel = new string[]{
		"",
		LanUtil.getValue(107003),
		LanUtil.getValue(107004),
		LanUtil.getValue(107005),
		LanUtil.getValue(107006),
		LanUtil.getValue(107007),
		LanUtil.getValue(107008),
		LanUtil.getValue(107009),
		LanUtil.getValue(107010),
		LanUtil.getValue(107011),
		LanUtil.getValue(107012),
		LanUtil.getValue(107013),
		LanUtil.getValue(107014)
	};
	public static string[] colorStr = new string[]{
		LanUtil.getValue(107015),
		LanUtil.getValue(107016),
		LanUtil.getValue(107017),
		LanUtil.getValue(107018),
		LanUtil.getValue(107019),
		LanUtil.getValue(107020),
		LanUtil.getValue(107021),
		LanUtil.getValue(107035)
	};
	
	/// <summary>
	/// The empty first entry puts the three labels at 1 to 3.
	/// </summary>
	public static string[] career = new string[]{"", LanUtil.getValue(107026), LanUtil.getValue(107027), LanUtil.getValue(107028)};

	//装备部位
	public static int PART_SHOULER = 1;
	public static int PART_CLOTH = 2;
	public static int PART_PANT = 3;
	public static int PART_CUFF = 4;
	public static int PART_BELT = 5;
	public static int PART_SHOE = 6;
	public static int PART_HELM = 7;
	public static int PART_NECKLACE = 8;
	public static int PART_AMULET = 9;
	public static int PART_RING = 10;
	public static int PART_WEAPON = 11;
	public static int PART_GLOVE = 12;
	public static int PART_TITLE = 22;

	public static int[] AttackEquip = new int[]{PART_CUFF, PART_NECKLACE, PART_AMULET,PART_RING, PART_WEAPON, PART_GLOVE};
	public static string[] proType = new string[]{"defence","attack"};
	public static Color[] nameColor = new Color[]{Color.red, Color.yellow, Color.white, new Color(23f/255f, 165f/255f, 1f), new Color(255f/255f, 23f/255f, 230f/255f)};

	public ToolUtil(){
	}
	/**
	 * 物品栏
	 * 1：装备
	 * 2：道具物品栏
	 * 3：素材背包
	 * 4：其他
	 * */
	public static int getItemPackType( string id ){
		// Maps the detailed type to a pack slot: equipment goes to 1, 200 to 2, 201 to 3, and
		// everything else, including -1, to 4. For example, an id starting "201" gives type 2 plus
		// props 1, which is 201 and so slot 3.
		int type = getTypeMore(id);
		switch( type ){
			case ToolUtil.EQUIP:
				type = 1;
				break;
			case ToolUtil.DRUG:
				type = 2;
				break;
			case ToolUtil.MATERIAL:
				type = 3;
				break;
			default:
				type = 4;
				break;
		}
		return type;
	}
	
	public static int GetItemPickUpType(string id)
	{
		int type = getTypeMore(id);
		switch (type)
		{
		case ToolUtil.EQUIP:
			// Equipment whose config part is the weapon gives 2, and other equipment gives 3,
			// including a missing part (-1). Every non-equipment id gives 1.
			type = getEquipsPart(id) == PART_WEAPON ? 2:3;
			break;
		default:
			type = 1;
			break;
		}
		return type;
	}
	
	//获取道具类型，更多
	public static int getTypeMore( string id ){
		int type = 1;
		type = getType(id);
		
		// A first digit outside 1 to 5 yields -1. Types other than 2 pass through unchanged, so 1,
		// 3, 4 and 5 come back as they are.
		if( type < 1 || type >5 ){
			return -1;
		}
		switch( type ){
			case ToolUtil.PROPS:
				type = getPropsType(id);
				// Props types are shifted by 200, so an id starting "205" gives 205.
				if( type >= 0){
					type += ToolUtil.DRUG;
				}
				break;
		}
		return type;
	}
	//大类
	public static int getType( string id ){
		// Parses the first character. An empty id or a non-digit there makes Substring or
		// int.Parse throw, and nothing here catches it.
		return int.Parse(id.Substring(0,1));
	}

	/// <summary>
	/// Parses characters 1 and 2, so "20312" gives 3. getEquipsType reads the same two digits.
	/// </summary>
	public static int getPropsType( string id ){
		return int.Parse(id.Substring(1,2));
	}
	
	public static int getEquipsType( string id ){
		return int.Parse(id.Substring(1,2));
	}
	//部位
	public static int getEquipsPart( string id ){
		Dictionary<string,object> dypacks;
		try
		{
			// Any exception from the config lookup is swallowed and reported as -1, the same value
			// as an absent part.
			dypacks = JsonUtil.getMiniObject(PackConfig.getConfig(), id.ToString()) as Dictionary<string,object>;
		}
		catch(Exception e)
		{
			return -1;
		}
		if (dypacks!= null && dypacks.ContainsKey("part"))
			return JsonUtil.getInt(dypacks, "part");
		return -1;
	}
	
	//时装源id
	public static string getSrcId( string id ){
		Dictionary<string,object> dypacks;
		try
		{
			dypacks = JsonUtil.getMiniObject(PackConfig.getConfig(), id.ToString()) as Dictionary<string,object>;
		}
		catch(Exception e)
		{
			return "";
		}
		
		// As in getEquipsPart, an id missing from config gives the empty string.
		if (dypacks != null && dypacks.ContainsKey("srcCid"))
			return JsonUtil.getString(dypacks, "srcCid");
		return "";
	}

	//判断是否能放入仓库
	public static bool canPutInFactionWarehouse(string id)
	{
		Dictionary<string, object> dypacks;
		try
		{
			dypacks = JsonUtil.getMiniObject(PackConfig.getConfig(), id.ToString()) as Dictionary<string,object>;
		}
		catch(Exception e)
		{
			return false;
		}
		
		// Only a can_lstore value of exactly 1 permits storing. A missing entry, a missing key or
		// a failed lookup gives false.
		if (dypacks != null && dypacks.ContainsKey("can_lstore"))
			return JsonUtil.getInt(dypacks, "can_lstore") == 1;
		return false;
	}
	//职业
	public static int getEquipCareer( string id ){
		Dictionary<string,object> dypacks;
		try
		{
			dypacks = JsonUtil.getMiniObject(PackConfig.getConfig(), id.ToString()) as Dictionary<string,object>;
		}
		catch(Exception e)
		{
			return -1;
		}
		// Returns the config career value, or -1 when it is absent or the lookup threw.
		if (dypacks != null && dypacks.ContainsKey("career"))
			return JsonUtil.getInt(dypacks, "career");
		return -1;
	}
	//获取背包格子道具颜色
	public static Color32 getPropsColor( int color ){
		// There is no range check: color must be 0 to 7, within the length of Quas, or the index
		// throws.
		Color32 _color = Quas[color];
		return _color;
	}
	
	public static string getEquipItemName( EquipVO vo ){
		// A null vo skips this branch and reaches the fallback, which returns "???". Intensified
		// items get "+level" appended, for example name+3.
		if(vo != null && vo.intensifyLevel == 0 ){
			return vo == null ? "???" : FontConfig.makeColorStr( vo.name,  equipPrompt[vo.color]+"");
		}
		return vo == null ? "???" : FontConfig.makeColorStr( vo.name+"+"+vo.intensifyLevel,  equipPrompt[vo.color]+"");
	}
	
	public static string ChangeEquipItemName(string t, int i)
	{
		string str = t;
		// Replaces every occurrence of the normal color code for index i with its light
		// counterpart, so index 2 turns 00ff00 into 229a26.
		return str.Replace( QuasInt[i], QuasIntLight[i]);	
	}

	//替换装备弹出框名称的颜色
	public static string getPromptWinItemNameColor( ToolVO vo ){
		return vo == null ? "???" : FontConfig.makeColorStr( vo.name,  equipPrompt[vo.color]+"");
	}
	
	public static string getItemNameWithColor( ToolVO vo ){
		return vo == null ? "???" : FontConfig.makeColorStr( vo.name,  QuasInt[vo.color]+"");
	}
	
	public static string getItemNameWithColor1( ToolVO vo ){
		return vo == null ? "???" : FontConfig.makeColorStr( vo.name,  QuasIntLight[vo.color]+"");
	}
	
	
	public static string getItemNameWithColorById( string id ){
		// The color comes from the bag copy of the item, and a null from the bag shows "???".
		ToolVO vo = PackListUtil.getInstance().getVoInBag(id);
		return vo == null ? "???" : FontConfig.makeColorStr( vo.name,  QuasInt[vo.color]+"");
	}

	//判断材料是否足够
	public static bool isEnoughMaterial(string id,int cost)
	{
		// Only the bag count is compared, and the bag entry must be non-null here.
		if (PackListUtil.getInstance().getVoInBag(id).counts < cost)
		{
			return false;
		}
		return true;
	}
	
	public static bool IsHasUnBindMaterial(string id)
	{
		// Counts only unbound copies and is true when at least one exists.
		if(PackListUtil.getInstance().getVoByBindType(id,UN_BIND).counts>0)
			return true;
		return false;
	}
	
	public static bool IsEnoughBindMaterial(string id,int num)
	{
		// Only copies with bind type BINDED are counted against num.
		if(PackListUtil.getInstance().getVoByBindType(id,BINDED).counts<num)
			return false;
		return true;
	}

	//材料区
	public static string makeMaterialString( string id, int cost, UILabel label = null, int type = 1, bool checkNum = true){
		string str ="";
		string colorStr = "563311";
		// textItemVO is a shared static built fresh from the id and then given the bag count, so
		// each call overwrites the previous one.
		textItemVO = MoreUtil.PackVo(id);
		textItemVO.counts = PackListUtil.getInstance().getVoInBag( id ).counts;
		// With checkNum false, the cost keeps the default color even when the bag holds too few.
		if( checkNum && !isEnoughMaterial(id,cost) ){
			colorStr = "FF0000";
		}
		
		str = getItemNameWithColor1( textItemVO );
		if(label != null)
		{
			FontConfig.fixedColliderSize(textItemVO == null ? "???" : textItemVO.name, label);
			// The label's name is set to the item id so that onClickItem can rebuild the item from
			// gameObject.name.
			label.name = textItemVO == null ? "" : textItemVO.id.ToString();
			UIEventListener listener = UIEventListener.Get(label.gameObject);
			listener.onClick = onClickItem;
		}
		// The layouts are: 1 gives name x cost, 2 gives name cost/have with have colored, 3 gives
		// name * cost in the item color, and 4 gives name have/cost with have colored. Any other
		// type returns the name alone. For example, cost 5, have 3 and type 4 give name 3/5, with
		// 3 in the shortage color.
		switch( type ){
		case 1:
			str += " x ";
			str +=  FontConfig.makeColorStr(cost.ToString(),colorStr);
			break;
		case 2:
			str += " " + cost.ToString() +"/"+ FontConfig.makeColorStr(textItemVO.counts.ToString(),colorStr);
			break;
		case 3:
			str += FontConfig.makeColorStr(" * " + cost, QuasInt[textItemVO.color]);
			break;
		case 4:
			str += " " +  FontConfig.makeColorStr(textItemVO.counts.ToString(),colorStr)+"/"+cost.ToString();
			break;
		}
		return str;
	}
	
	private static void onClickItem(GameObject gameObject)
	{
		// Rebuilds the item from the label's name, which holds the item id, and opens its detail
		// window.
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, MoreUtil.PackVo(gameObject.name));
	}
	
	public static string makeMaterialString2( string id, int cost){
		string str ="";
		string colorStr = "FFFFFF";
		ToolVO vo = PackListUtil.getInstance().getVoInBag( id );
		// The cost switches to the shortage color when the bag holds fewer than cost, and the
		// result reads name cost/have.
		if( vo.counts < cost ){
			colorStr = "FF0000";
		}
		
		str = FontConfig.makeColorStr(vo.name, QuasInt[vo.color] ) ;
		str += FontConfig.makeColorStr( " " +  FontConfig.makeColorStr(cost.ToString(),colorStr) +"/"+vo.counts, "FFFFFF");
		
		return str;
	}
	
	//花龙用的，修改模板不改模块
	public static string makeMaterialForHuaLong( string id, int cost){
		int need = cost;
		string str ="";
		string colorStr = "FFFFFF";
		
		ToolVO vo = PackListUtil.getInstance().getVoInBag( id );
		if( need < cost ){
			colorStr = "FF0000";
		}
		
		str = FontConfig.makeColorStr(vo.name, QuasInt[vo.color] ) ;
		str += FontConfig.makeColorStr( " " +  FontConfig.makeColorStr(cost.ToString(),colorStr) +"/"+need, "FFFFFF");
		
		return str;
	}
	
	
	
	public static bool isMaterialEnough(string id, int need = 1)
	{
		ToolVO vo = PackListUtil.getInstance().getVoInBag( id );
		// True when the bag holds at least need, which defaults to 1.
		if( vo.counts < need)
		{
			return false;
		}
		else
		{
			return true;
		}	
	}
	
	public static int needMaterialCounts(string id, int need)
	{
		ToolVO vo = PackListUtil.getInstance().getVoInBag(id);
		// Returns the shortfall: have 3 and need 5 give 2, and any count of need or more gives 0.
		if(vo.counts < need)
		{
			return (need - vo.counts);
		}
		else
		{
			return 0;
		}
		
		
	}
	//附魂材料显示这样的
	public static string getItemNameWithColor(string id)
	{
		string nameStr ="";
		string colorStr = "FFFFFF";
		ToolVO vo = PackListUtil.getInstance().getVoInBag(id);			//拿到材料
		nameStr = FontConfig.makeColorStr(vo.name, QuasInt[vo.color]);
		
		return nameStr;
	}
	
	//血炼坊 强化坊材料人品
	public static string makeMaterialString3( string id, int num )
	{
		string dest = "";
		ToolVO vo = PackListUtil.getInstance().getVoInBag( id );
		// Gives name*num in the item's color, for example name*4. makeMaterialString4 uses ": "
		// instead.
		dest = FontConfig.makeColorStr( vo.name + "*" + num.ToString(), QuasInt[vo.color]);
		return dest;
	}
	
	
	//血炼坊 强化坊材料人品
	public static string makeMaterialString4( string id, int num )
	{
		string dest = "";
		ToolVO vo = PackListUtil.getInstance().getVoInBag( id );
		dest = FontConfig.makeColorStr( vo.name + ": " + num.ToString(), QuasInt[vo.color]);
		return dest;
	}

	public static bool getCloseORweaponByID(string fashionID)
	{
		// True when "10302" appears anywhere in the id, not only at the start.
		if(fashionID.IndexOf("10302") != -1)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
	
	//判断是否时装
	public static bool isFashionOrNot(string id)
	{
		Dictionary<string,object> dypacks;
		try
		{
			dypacks = JsonUtil.getMiniObject(PackConfig.getConfig(), id.ToString()) as Dictionary<string,object>;
		}
		catch(Exception e)
		{
			return false;
		}
		// Only the presence of the fashion key counts, not its value.
		if (dypacks != null && dypacks.ContainsKey("fashion"))
			return true;
		return false;
	}
	
	public static bool isMountEquip(string id)
	{
		// This is a prefix test on the raw id string, with no config lookup.
		return id.StartsWith("104");
	}

	public static int GetFashionIndex(string id){
		// Only this one id maps to the cloth part; every other id, including unknown ones, maps to
		// the weapon.
		if (id == "206000082") return PART_CLOTH; else return PART_WEAPON;
	}
	
	//修复字体错误
	public static string makeMaterialString5(string id, int cost, UILabel label = null, int type = 1, bool checkNum = true){
		string str ="";
		string colorStr = "00ff00";
		textItemVO = MoreUtil.PackVo(id);
		textItemVO.counts = PackListUtil.getInstance().getVoInBag( id ).counts;
		if( checkNum && !isEnoughMaterial(id,cost) ){
			colorStr = "FF0000";
		}
		
		str = getItemNameWithColor1( textItemVO );
		if(label != null)
		{
			FontConfig.fixedColliderSize(textItemVO == null ? "???" : textItemVO.name, label);
			label.name = textItemVO == null ? "" : textItemVO.id.ToString();
			UIEventListener listener = UIEventListener.Get(label.gameObject);
			listener.onClick = onClickItem;
		}
		switch( type ){
		case 1:
			str += " x ";
			str +=  FontConfig.makeColorStr(cost.ToString(),colorStr);
			break;
		case 2:
			string _str = cost.ToString() + "/" + textItemVO.counts.ToString();
			str += " " + FontConfig.makeColorStr(_str,colorStr);
			break;
		case 3:
			str += FontConfig.makeColorStr(" * " + cost, QuasInt[textItemVO.color]);
			break;
		case 4:
			str += " " +  FontConfig.makeColorStr(textItemVO.counts.ToString(),colorStr)+"/"+cost.ToString();
			break;
		}
		return str;
	}

	
	//修改了就为了XX换丹材料不满足的时候变红的问题
	public static string makeMaterialString6(string id, int cost, UILabel label = null, int type = 1, bool checkNum = true){
		// Same layouts as makeMaterialString5, differing only in the default and shortage color
		// strings.
		string str ="";
		string colorStr = "279A38";
		textItemVO = MoreUtil.PackVo(id);
		textItemVO.counts = PackListUtil.getInstance().getVoInBag( id ).counts;
		if( checkNum && !isEnoughMaterial(id,cost) ){
			colorStr = "ff0000";
		}
		
		str = getItemNameWithColor1( textItemVO );
		if(label != null)
		{
			FontConfig.fixedColliderSize(textItemVO == null ? "???" : textItemVO.name, label);
			label.name = textItemVO == null ? "" : textItemVO.id.ToString();
			UIEventListener listener = UIEventListener.Get(label.gameObject);
			listener.onClick = onClickItem;
		}
		switch( type ){
		case 1:
			str += " x ";
			str +=  FontConfig.makeColorStr(cost.ToString(),colorStr);
			break;
		case 2:
			string _str = cost.ToString() + "/" + textItemVO.counts.ToString();
			str += " " + FontConfig.makeColorStr(_str,colorStr);
			break;
		case 3:
			str += FontConfig.makeColorStr(" * " + cost, QuasInt[textItemVO.color]);
			break;
		case 4:
			str += " " +  FontConfig.makeColorStr(textItemVO.counts.ToString(),colorStr)+"/"+cost.ToString();
			break;
		}
		return str;
	}


	/// <summary>
	/// Shared by the three material-string builders. Each call replaces it, so it only reflects the
	/// latest call.
	/// </summary>
	private static ToolVO textItemVO  = null;
}
