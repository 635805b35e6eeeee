/*
 * Holds shared lucky-spin state: the two window ids, the canClick gate and openList. openList
 * holds the open flags sent by the server, with index 0 for the purchase spin and index 1 for the
 * recharge spin. Both methods need openList to be set first; GetButtonList reads both indexes.
 */
using System.Collections.Generic;

public class LuckySpinConfig
{
    //窗口组件ID
    public static readonly string PurchaseSpin = "SpinPurchase";
    public static readonly string RechargeSpin = "SpinRecharge";
    //当前是否可以点击
    public static bool canClick = true;
     
    public static List<int> openList;

    public static string OpenWindow()
    {
        if (openList[0] == 1)
            return PurchaseSpin;
        else 
            return RechargeSpin;
    }

    public static ButtonList.ListType GetButtonList()
    {
        if (openList[0] == 1 && openList[1] == 1)
            return ButtonList.ListType.LUCKYSPIN;
        else if (openList[0] == 1)
            return ButtonList.ListType.PURCHASESPIN;
        else 
            return ButtonList.ListType.RECHARGESPIN;
    }
}
