using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Holds the bag: packCounts opened cells, each holding an item record or nothing. The full
/// listing (setDataProvides) and the add/remove pushes (update) keep it, and the counts of changed
/// items go on to DragUpdatePool's images.
/// </summary>
public class PackListUtil
{
	/// <summary>
	/// Per bag or body slot: whether that equipment can be intensified or upgraded now.
	/// </summary>
	public static Dictionary<int, bool> IntensifyDic;
	public static Dictionary<int, bool> UpgradeDic;

	private static PackListUtil instance;

	public int packCounts;
	private Hashtable bag;

	public static PackListUtil getInstance ()
	{
		if (instance == null)
			instance = new PackListUtil ();
		return instance;
	}

	/// <summary>
	/// Gold to pay for the copper the player lacks, one gold per 1000 copper started: lacking 1500
	/// costs 2.
	/// </summary>
	public static int GetLackCopperGold (long cost)
	{
		MoneyData money = PlayerData.getInstance ().data.moneyData;
		long lack = cost - (money.bind_coppper + money.copper);
		return lack > 0 ? Mathf.CeilToInt (lack / 1000f) : 0;
	}

	public int currCounts {
		get {
			int n = 0;
			if (bag != null)
				foreach (object o in bag.Values)
					if (o != null)
						n++;
			return n;
		}
	}

	public bool isFull ()
	{
		return currCounts >= packCounts;
	}

	/// <summary>
	/// Room for one more of the item: a free cell, or a stack of it that is not full.
	/// </summary>
	public bool canPutInto (string id)
	{
		if (!isFull ())
			return true;
		if (bag == null)
			return false;
		foreach (object o in bag.Values) {
			ToolVO vo = o as ToolVO;
			if (vo != null && vo.id == id && vo.counts < vo.overlap)
				return true;
		}
		return false;
	}

	public void setDataProvides (int packCount, List<PackUpdateVO> list)
	{
		packCounts = packCount;
		bag = new Hashtable ();
		for (int i = 0; i < packCount; i++)
			bag [i] = null;
		if (list == null)
			return;
		for (int i = 0; i < list.Count; i++) {
			bag [list [i].index] = getVoByPackUpdateVO (list [i]);
			DragUpdatePool.getInstance ().addUpdateList (list [i].id);
		}
		DragUpdatePool.getInstance ().doUpdate ();
	}

	public void update (UpdateVO vo)
	{
		if (bag == null)
			bag = new Hashtable ();
		update (vo, bag);
	}

	/// <summary>
	/// On the cells of a store (the bag, the warehouse): an add puts the item in its cell, or adds
	/// to the stack of the same item there; a remove takes its amount off the cell and empties it
	/// at 0.
	/// </summary>
	public void update (UpdateVO vo, Hashtable store)
	{
		if (vo == null || vo.uList == null)
			return;
		for (int i = 0; i < vo.uList.Count; i++) {
			PackUpdateVO item = vo.uList [i];
			ToolVO old = store [item.index] as ToolVO;
			if (vo.type == UpdateConfig.DEL) {
				if (old == null)
					continue;
				old.counts -= item.count;
				if (old.counts <= 0)
					store [item.index] = null;
				DragUpdatePool.getInstance ().addUpdateList (old.id);
			} else {
				if (old != null && old.id == item.id) {
					old.counts += item.count;
					old.bind = item.bind;
				} else {
					store [item.index] = getVoByPackUpdateVO (item);
				}
				DragUpdatePool.getInstance ().addUpdateList (item.id);
			}
		}
		DragUpdatePool.getInstance ().doUpdate ();
	}

	/// <summary>
	/// A copy of the bag by cell: 0 every item, 1 the equipment, 2 everything else. Empty before
	/// the bag has arrived.
	/// </summary>
	public Hashtable getDataProvides (int type)
	{
		Hashtable result = new Hashtable ();
		if (bag == null)
			return result;
		foreach (DictionaryEntry e in bag) {
			if (e.Value == null)
				continue;
			bool isEquip = e.Value is EquipVO;
			if (type == 1 && !isEquip || type == 2 && isEquip)
				continue;
			result [e.Key] = e.Value;
		}
		return result;
	}

	public ToolVO getData (int index)
	{
		return bag == null ? null : bag [index] as ToolVO;
	}

	public List<object> GetEquipOnPack ()
	{
		List<object> list = new List<object> ();
		Hashtable equips = getDataProvides (1);
		if (equips == null)
			return list;
		for (int i = 0; i < packCounts; i++)
			if (equips [i] != null)
				list.Add (equips [i]);
		return list;
	}

	/// <summary>
	/// The item with all its stacks counted together; an item not held comes with counts 0.
	/// </summary>
	public ToolVO getVoInBag (string id)
	{
		ToolVO found = null;
		int total = 0;
		foreach (ToolVO vo in stacksOf (id)) {
			if (found == null)
				found = vo;
			total += vo.counts;
		}
		ToolVO result = found == null ? MoreUtil.PackVo (id) : found.Clone () as ToolVO;
		result.counts = total;
		return result;
	}

	/// <summary>
	/// Total amount of the item, with the place of its first stack (index -1 when not held).
	/// </summary>
	public PackInfoVO getDragInfoVO (string id)
	{
		PackInfoVO info = new PackInfoVO ();
		info.index = -1;
		foreach (ToolVO vo in stacksOf (id)) {
			if (info.index == -1) {
				info.index = vo.index;
				info.packType = vo.packType;
				info.bind = vo.bind;
			}
			info.counts += vo.counts;
		}
		return info;
	}

	public PackInfoVO getVoByBindType (string id, int bindType)
	{
		PackInfoVO info = new PackInfoVO ();
		info.index = -1;
		info.bind = bindType;
		foreach (ToolVO vo in stacksOf (id)) {
			if (vo.bind != bindType)
				continue;
			if (info.index == -1) {
				info.index = vo.index;
				info.packType = vo.packType;
			}
			info.counts += vo.counts;
		}
		return info;
	}

	public ToolVO fillProp (PLUUpdateItem item)
	{
		return getVoByPackUpdateVO (item.data);
	}

	/// <summary>
	/// The item record of one slot entry: the item table's record with the entry's place, amount,
	/// binding and, for equipment, its enhancement, jewels, polish and suit.
	/// </summary>
	public ToolVO getVoByPackUpdateVO (PackUpdateVO data)
	{
		ToolVO vo = MoreUtil.PackVo (data.id);
		vo.packType = data.packType;
		vo.index = data.index;
		vo.counts = data.count;
		vo.bind = data.bind;
		vo.isNew = data.new_tag == 1;
		vo.suitInfo = data.suit;
		EquipVO equip = vo as EquipVO;
		if (equip != null) {
			equip.increaseHrut = data.increaseHrut;
			equip.reduceHurt = data.reduceHurt;
			if (data.equipData != null) {
				equip.intensifyLevel = data.equipData.intensity_level;
				equip.jewel_list = data.equipData.jewel_list;
				equip.specialJewel = data.equipData.specialJewel;
				equip.luckValue = data.equipData.luckValue;
				equip.washInfo = data.equipData.washInfo;
				if (data.equipData.superInfo != null)
					equip.superInfo = data.equipData.superInfo;
				equip.fashionVo = data.equipData.fashionVo;
			}
		}
		InstrumentVO instrument = vo as InstrumentVO;
		if (instrument != null && data.additionalList != null)
			instrument.additionalList = data.additionalList;
		return vo;
	}

	private List<ToolVO> stacksOf (string id)
	{
		List<ToolVO> list = new List<ToolVO> ();
		if (bag == null || id == null)
			return list;
		for (int i = 0; i < packCounts; i++) {
			ToolVO vo = bag [i] as ToolVO;
			if (vo != null && vo.id == id)
				list.Add (vo);
		}
		return list;
	}
}
