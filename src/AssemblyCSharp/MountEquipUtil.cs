using System.Collections;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// The mount's worn equipment (pack type 7) by part, kept from the pack listing and the add and
	/// remove pushes, and the mount equipment in the bag.
	/// </summary>
	public class MountEquipUtil
	{
		private const int PACK_TYPE = 7;

		public static Dictionary<int, EquipVO> mountEquipDic = new Dictionary<int, EquipVO> ();
		public static int mountLvl;

		public static int getPart (string id)
		{
			return ToolUtil.getEquipsPart (id);
		}

		public static void setMountEquip (Proto51400101 data)
		{
			mountEquipDic.Clear ();
			putOnMountEquip (data.item_list);
		}

		public static void putOnMountEquip (List<ProtoItem> items)
		{
			if (items == null)
				return;
			for (int i = 0; i < items.Count; i++) {
				EquipVO vo = PackUtil.transToEquipVO (items [i], PACK_TYPE);
				mountEquipDic [getPart (vo.id)] = vo;
			}
		}

		public static void getOffMountEquip (List<ProtoDelItem> items)
		{
			if (items == null)
				return;
			for (int i = 0; i < items.Count; i++) {
				foreach (KeyValuePair<int, EquipVO> pair in mountEquipDic) {
					if (pair.Value.index == items [i].del_index) {
						mountEquipDic.Remove (pair.Key);
						break;
					}
				}
			}
		}

		/// <summary>
		/// The mount equipment lying in the bag, by cell.
		/// </summary>
		public static Hashtable getPackMountEquip ()
		{
			Hashtable result = new Hashtable ();
			Hashtable equips = PackListUtil.getInstance ().getDataProvides (1);
			if (equips == null)
				return result;
			foreach (DictionaryEntry e in equips) {
				EquipVO vo = e.Value as EquipVO;
				if (vo != null && ToolUtil.isMountEquip (vo.id))
					result [e.Key] = vo;
			}
			return result;
		}
	}
}
