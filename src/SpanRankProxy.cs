/*
 * Connects the cross-server ranking screen to the server. The constructor subscribes four message
 * handlers on the default connection. The two send methods build requests from the first entry of
 * the activity list. Each handler drops replies whose error code is not success, deserializes the
 * body and republishes it as a facade notification. The static actList is the only shared state,
 * and only the open message fills it, so both requests do nothing until that message has arrived.
 */
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class SpanRankProxy:Proxy
{
    public static new string NAME = "SpanRankProxy";
    #region servertalk
    private IConnection con;
    /// <summary>
    /// Static, so it outlives any one proxy instance; each open message replaces it as a whole, and
    /// only index 0 is ever read.
    /// </summary>
    private static List<ProtoPairObj> actList = new List<ProtoPairObj> ();

    public SpanRankProxy ():base(NAME)
    {
        con = ConnectionManager.getConnection ("default");
        MsgUtil.addEventListener ("50100041", rSpanRankInfo);
        MsgUtil.addEventListener ("50100042", rSpanActivityInfo);
        MsgUtil.addEventListener ("80100001", rOpenSpanRank);
        MsgUtil.addEventListener ("80100002", rCloseSpanRank);
    }

    /// <summary>
    /// body must be a boxed int page index, as the window sends, or the cast throws; the page size
    /// is the window's cell count, so one reply fills exactly the visible rows.
    /// </summary>
    internal void sSpanRankInfo (object body)
    {
        Proto.Proto10100041 msg = new Proto10100041 ();
        if (actList.Count == 0)
            return;
        msg.area_id = actList [0].obj_id;
        msg.act_type = actList [0].obj_value;
        msg.page = (int)body;
        msg.size = SpanRankWindow.NUM_PER_PAGE;
        con.sendMsg<Proto10100041> (msg);
    }

    internal void sSpanActivityInfo ()
    {
        Proto.Proto10100042 msg = new Proto10100042 ();
        if (actList.Count == 0)
            return;
        msg.area_id = actList [0].obj_id;
        msg.act_type = actList [0].obj_value;
        con.sendMsg<Proto10100042> (msg);
    }

    private void rSpanRankInfo (object bc)
    {
        if ((bc as ByteCode).getErrorCode () != ErrorCode.SUCCESS)
            return;
        Proto50100041 msg = MsgUtil.unSerialize ((bc as ByteCode).getBody (), typeof(Proto.Proto50100041)) as Proto.Proto50100041;
        AppFacade.getInstance ().SendNotification ("rSpanRankInfo", msg);
    }

    private void rSpanActivityInfo (object bc)
    {
        if ((bc as ByteCode).getErrorCode () != ErrorCode.SUCCESS)
            return;
        Proto50100042 msg = MsgUtil.unSerialize ((bc as ByteCode).getBody (), typeof(Proto.Proto50100042)) as Proto.Proto50100042;
        AppFacade.getInstance ().SendNotification ("rSpanActivityInfo", msg);
    }

    private void rOpenSpanRank (object bc)
    {
        if ((bc as ByteCode).getErrorCode () != ErrorCode.SUCCESS)
            return;
        Proto80100001 msg = MsgUtil.unSerialize ((bc as ByteCode).getBody (), typeof(Proto.Proto80100001)) as Proto.Proto80100001;
        AppFacade.getInstance ().SendNotification ("aOpenSpanRANK", msg);
        // The notification above goes out before this assignment, so code run synchronously from
        // it still reads the previous list.
        actList = msg.act_list;
    }

    private void rCloseSpanRank (object bc)
    {
        if ((bc as ByteCode).getErrorCode () != ErrorCode.SUCCESS)
            return;
        Proto80100002 msg = MsgUtil.unSerialize ((bc as ByteCode).getBody (), typeof(Proto.Proto80100002)) as Proto.Proto80100002;
        AppFacade.getInstance ().SendNotification ("aCloseSpanRANK", msg);
    }
    #endregion

}
