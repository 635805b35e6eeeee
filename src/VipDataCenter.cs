using System.Collections.Generic;

/// <summary>
/// Keeps the player's VIP state from the server (vipInfo, whether a VIP is bought) and the VIP
/// outfit chosen last.
/// </summary>
public class VipDataCenter
{
	public static VipInfoVO vipInfo = new VipInfoVO ();
	public static bool isBuyVip = false;
	/// <summary>
	/// VIP type to show in the VIP window (103 when the item names none).
	/// </summary>
	public static int vipIndex;
	public static int useFashionType;
	public static List<Proto.ProtoPairObj> useFashionList = new List<Proto.ProtoPairObj> ();
}
