/*
 * Builds an item record from an item id. The id's first character, read as a number (0 when it is
 * not a digit), picks the equipment path, the props path or a plain ToolVO. Every path ends in
 * fill, which copies the keys present in the item table entry and sets the icon url. Equipment
 * also gets its instance fields when its entry exists.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// Builds a fresh item record for an item id from the item table: equipment (first digit 1) as
/// EquipVO, magic appliances as InstrumentVO, other props (first digit 2) as PropsVO, anything
/// else as ToolVO. A key missing from the entry leaves its field at the default.
/// </summary>
public class MoreUtil
{
	public static ToolVO PackVo (string id)
	{
		// A null or empty id yields a blank ToolVO whose id is not set.
		if (string.IsNullOrEmpty (id))
			return new ToolVO ();
		int type;
		int.TryParse (id.Substring (0, 1), out type);
		if (type == ToolUtil.EQUIP)
			return equip (id);
		if (type == ToolUtil.PROPS)
			return props (id);
		ToolVO vo = new ToolVO ();
		fill (vo, id);
		return vo;
	}

	public static ToolVO getVoById (string id)
	{
		return PackVo (id);
	}

	public static ToolVO equip (string id)
	{
		EquipVO vo = new EquipVO ();
		fill (vo, id);
		// Runs only when the entry is a dictionary, so an unknown equipment id keeps just what
		// fill set.
		if (JsonUtil.getMiniObject (PackConfig.getConfig (), id) is Dictionary<string, object>)
			vo.getInstanceEquipVo (vo, id);
		return vo;
	}

	public static ToolVO props (string id)
	{
		ToolVO vo;
		// A props id counts as an instrument only when the instrument table has an appliances_list
		// and lists the id. Otherwise it becomes a PropsVO with its model read from the item
		// table.
		if (JsonUtil.getMiniObject (InstrumentUtil.getConfig (), "appliances_list") != null && InstrumentUtil.isInstrument (id)) {
			vo = new InstrumentVO ();
		} else {
			PropsVO p = new PropsVO ();
			p.model = JsonUtil.getString (PackConfig.getConfig (), id + ".model");
			vo = p;
		}
		fill (vo, id);
		return vo;
	}

	private static void fill (ToolVO vo, string id)
	{
		vo.id = id;
		// Each key is copied only when present, so a missing key leaves the field as it was.
		// batchUse is true only for the value 1.
		Dictionary<string, object> item = JsonUtil.getMiniObject (PackConfig.getConfig (), id) as Dictionary<string, object>;
		if (item != null) {
			if (item.ContainsKey ("name")) vo.name = JsonUtil.getString (item, "name");
			if (item.ContainsKey ("des")) vo.des = JsonUtil.getString (item, "des");
			if (item.ContainsKey ("shortDes")) vo.shortDes = JsonUtil.getString (item, "shortDes");
			if (item.ContainsKey ("outputDes")) vo.outputDes = JsonUtil.getString (item, "outputDes");
			if (item.ContainsKey ("color")) vo.color = JsonUtil.getInt (item, "color");
			if (item.ContainsKey ("use_lvl")) vo.use_lvl = JsonUtil.getInt (item, "use_lvl");
			if (item.ContainsKey ("type")) vo.type = JsonUtil.getInt (item, "type");
			if (item.ContainsKey ("winIndex")) vo.winIndex = JsonUtil.getInt (item, "winIndex");
			if (item.ContainsKey ("vipType")) vo.vipType = JsonUtil.getInt (item, "vipType");
			if (item.ContainsKey ("goldPrice")) vo.goldPrice = JsonUtil.getInt (item, "goldPrice");
			if (item.ContainsKey ("sysPrice")) vo.sysPrice = JsonUtil.getInt (item, "sysPrice");
			if (item.ContainsKey ("sellMoneyType")) vo.sellMoneyType = JsonUtil.getInt (item, "sellMoneyType");
			if (item.ContainsKey ("auction")) vo.auction = JsonUtil.getInt (item, "auction");
			if (item.ContainsKey ("overlap")) vo.overlap = JsonUtil.getInt (item, "overlap");
			if (item.ContainsKey ("cannotDestroy")) vo.cannotDestroy = JsonUtil.getInt (item, "cannotDestroy");
			if (item.ContainsKey ("referenceId")) vo.referenceId = JsonUtil.getInt (item, "referenceId");
			if (item.ContainsKey ("batchUse")) vo.batchUse = JsonUtil.getInt (item, "batchUse") == 1;
			if (item.ContainsKey ("fightSoulValue")) vo.fightSoulValue = JsonUtil.getInt (item, "fightSoulValue");
			if (item.ContainsKey ("fightSoulExp")) vo.fightSoulExp = JsonUtil.getInt (item, "fightSoulExp");
			vo.proList = JsonUtil.getMiniObject (item, "proList") as List<object>;
		}
		// The icon comes from referenceId when it is not -1, so an item can share another item's
		// icon. With -1, the item's own id names it.
		vo.url = UrlManager.ModuleAtlasPath ("toolIcon", vo.referenceId == -1 ? id : vo.referenceId.ToString (), "uiatlas");
	}
}
