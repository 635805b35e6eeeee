/*
 * Sends the refine request and turns a successful reply into an r_ToFine notification carrying the
 * target item id. The reply listener is registered when the proxy is constructed.
 */
using AssemblyCSharp;
using System.Collections;
using UnityEngine;
using Proto;

/// <summary>
/// 转精
/// </summary>
public class ToFineProxy : PureMVC.Patterns.Proxy
{

    public static string NAME = "ToFineProxy";
    private IConnection con;

    public ToFineProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400625", rToFine);
    }
    /// <summary>
    /// 发送转精请求
    /// </summary>
    /// <param name="body"></param>
    internal void sToFine(object body)
    {
        Proto11400625 p = new Proto11400625();
        Hashtable data = body as Hashtable;
        // Expects a Hashtable with id as a numeric string and packType, index and autoBuy as boxed
        // ints; any other type makes these casts or the parse throw.
        p.item_id = int.Parse(data["id"] as string);//这是装备的itemId
        p.pkg_type = (int)data["packType"];
        p.pkg_index = (int)data["index"];
        p.is_force_buy=(int)data["autoBuy"];//是否自动购买 1购买 0不购买
        con.sendMsg<Proto11400625>(p);
    }
    /// <summary>
    /// 接送转精返回的消息
    /// </summary>
    private void rToFine(object bc)
    {
        // A reply with any other error code sends no notification.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400625 data = (MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400625)) as Proto51400625);
            AppFacade.getInstance().SendNotification("r_ToFine", data.aim_item_id);
        }
    }
}
