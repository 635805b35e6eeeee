// Notification names of the equipment windows, the same strings as NotiConst's.

namespace AssemblyCSharp
{
	public class MsgNameClient
	{
		/// <summary>
		/// Each name except TransEquipInfo is NotiConst's constant under another name, so a
		/// notification sent or heard under either name is the same one.
		/// </summary>
		public const string GET_EQUIP_ON_BODY = NotiConst.GET_EQUIP_ON_BODY;
		public const string GET_EQUIP_ON_PACK = NotiConst.GET_EQUIP_ON_PACK;
		public const string sEquipInherit = NotiConst.S_EQUIP_INHERIT;
		public const string sAddJewel = NotiConst.S_ADDJEWEL;
		public const string sReplaceJewel = NotiConst.S_REPLACEJEWEL;
		public const string sRemoveJewel = NotiConst.S_REMOVEJEWEL;
		public const string InlayWating = NotiConst.INLAY_WATING;
		public const string rInlayEquip = NotiConst.R_INLAYEQUIP;
		public const string OnDragImageEnd = NotiConst.ONDRAGIMAGEEND;
		public const string UpdatePackItem = NotiConst.UPDATE_PACK_ITEM;
		/// <summary>
		/// TransEquipInfo is a literal with no NotiConst constant behind it; its value is its own
		/// name.
		/// </summary>
		public const string TransEquipInfo = "TransEquipInfo";
	}
}
