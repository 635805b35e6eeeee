/*
 * Static trade state shared by the proxy, the trade window and the response popup.
 */
using System.Collections;
using AssemblyCSharp;

public class TradeUtil
{
    public static long traderId = 0;
    public static string traderName = "";
    public static bool inTrade;   //是否处于交易中
    public static bool isLock = false;  //是否锁定
    public static Hashtable packClone;//克隆背包列表
}
