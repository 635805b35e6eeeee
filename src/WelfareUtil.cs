using System.Collections.Generic;
using Proto;

/// <summary>
/// Welfare window state from the server: the experience that can be restored, today's sign-in
/// slot and whether its award is still to take (award 1), the welfare tips count, and the depth
/// the welfare panels draw above.
/// </summary>
public class WelfareUtil
{
	public static List<ProtoExpRestore> expRestoreList = new List<ProtoExpRestore> ();
	public static int currentIndex;
	public static int award;
	public static int notice_num;
	public static int depth;
}
