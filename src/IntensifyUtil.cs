using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// Equipment stat helpers: stat key to shown name, the refine stats of each part from the
/// intensify table, the set stat of a part and an item's fighting power.
/// </summary>
public static class IntensifyUtil
{
	/// <summary>Stat keys in the order of their text ids 104902 to 104908.</summary>
	private static readonly string[] proNames = { "health", "attack", "defence", "crit", "toughness", "hit", "dodge" };

	/// <summary>Refine stat keys of each equipment part, indexed by part - 1; filled by getProString.</summary>
	public static List<List<string>> intensifyProArray = new List<List<string>>();

	public static string switchProStringToName(string pro)
	{
		if (pro == "hp") pro = "health";
		int index = System.Array.IndexOf(proNames, pro);
		return index < 0 ? pro : LanUtil.getValue(104902 + index);
	}

	/// <summary>Wash stat types count from 1 in the same order as the stat keys.</summary>
	public static string switchProStringToName(int type)
	{
		return type >= 1 && type <= proNames.Length ? switchProStringToName(proNames[type - 1]) : type.ToString();
	}

	/// <summary>
	/// Reads the refine rows of the intensify table into intensifyProArray and returns every
	/// stat key that some part refines.
	/// </summary>
	public static List<string> getProString()
	{
		List<string> all = new List<string>();
		intensifyProArray = new List<List<string>>();
		Dictionary<string, object> root = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
		List<object> rows = JsonUtil.getMiniObject(root, "refine_result") as List<object>;
		if (rows == null) return all;
		foreach (object row in rows) {
			Dictionary<string, object> dic = row as Dictionary<string, object>;
			if (dic == null) continue;
			int part = JsonUtil.getInt(dic, "equip_part");
			if (part < 1) continue;
			while (intensifyProArray.Count < part) intensifyProArray.Add(new List<string>());
			List<string> pros = intensifyProArray[part - 1];
			foreach (string key in dic.Keys) {
				if (key == "equip_part") continue;
				if (!pros.Contains(key)) pros.Add(key);
				if (!all.Contains(key)) all.Add(key);
			}
		}
		return all;
	}

	/// <summary>Set stat key of a part: "attack" for the attack parts, else "defence".</summary>
	public static string GetPropertyNameByPart(int part)
	{
		return ToolUtil.proType[System.Array.IndexOf(ToolUtil.AttackEquip, part) >= 0 ? 1 : 0];
	}

	/// <summary>Index in ToolUtil.proType of the set stat of the item's part.</summary>
	public static int GetPropertyType(string id)
	{
		return System.Array.IndexOf(ToolUtil.AttackEquip, ToolUtil.getEquipsPart(id)) >= 0 ? 1 : 0;
	}

	public static void ReCalculatePro(Dictionary<string, int> pro, string name, int value)
	{
		if (name == "hp") name = "health";
		int old;
		pro.TryGetValue(name, out old);
		pro[name] = old + value;
	}

	/// <summary>
	/// Fighting power of an item's stats: attack, defence, crit and toughness count once, hit and
	/// dodge twice, health 1/50 and magic 1/100; the sum is doubled.
	/// </summary>
	public static int GetForce(ToolVO tool)
	{
		EquipVO vo = tool as EquipVO;
		if (vo == null) return 0;
		double force = vo.attack + vo.defence + vo.hp / 50f + vo.magic / 100f + vo.hit * 2 + vo.dodge * 2 + vo.crit + vo.toughness;
		return (int)(force * 2);
	}
}
