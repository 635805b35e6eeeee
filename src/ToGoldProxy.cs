/*
 * Builds a Proto11400626 request from a Hashtable and sends it over the shared connection. The
 * listener registered in the constructor turns successful replies into an "r_ToGold" notification
 * carrying the target item id.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class ToGoldProxy : Proxy
{
    private IConnection con;
    public static string NAME = "ToGoldProxy";

    public ToGoldProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection();
        // The reply listener is registered each time a proxy is constructed.
        MsgUtil.addEventListener("51400626", rToGold);
    }

    internal void sToGold(object body)
    {
        Proto.Proto11400626 proto = new Proto11400626();
        Hashtable data = body as Hashtable;
        // id must be a numeric string, and packType, index and autoBuy must be boxed ints, or the
        // parse and casts throw.
        proto.item_id = int.Parse(data["id"] as string);
        proto.pkg_type = (int)data["packType"];
        proto.pkg_index = (int)data["index"];
        proto.is_force_buy = (int)data["autoBuy"];
        con.sendMsg<Proto.Proto11400626>(proto);
    }

    private void rToGold(object bc)
    {
        // Replies with any other error code are dropped without a notification.
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto51400626 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto.Proto51400626)) as Proto.Proto51400626;
            AppFacade.getInstance().SendNotification("r_ToGold", (int)proto.aim_item_id);
        }
    }
}
