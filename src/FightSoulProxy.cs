/*
 * Bridges the fight-soul screen and the server. The send methods wrap a request id or payload in a
 * protocol object and write it to the "default" connection. The constructor registers one listener
 * per response id, and each listener drops any response whose error code isn't success,
 * deserializes the body into its message type, and rebroadcasts it as a facade notification for
 * the mediator.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class FightSoulProxy : Proxy
{
    public static string NAME = "FightSoulProxy";

    /// <summary>
    /// Taken once at construction; every send method writes to this connection.
    /// </summary>
    IConnection con;
    public FightSoulProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51403410", rFightSoulInfo);
        MsgUtil.addEventListener("51403411", rFightSoulRefine);
        MsgUtil.addEventListener("51403412", rFightSoulUpgrade);
    }

    internal void sFightSoulInfo()
    {
        // The info request has no payload, so a bare BaseCmd with only the command id is sent.
        BaseCmd cm = new BaseCmd(11403410);
        con.sendMsg(cm);
    }

    internal void sFightSoulRefine(object obj)
    {
        Proto11403411 cm = new Proto11403411();
        // A body that isn't a List<int> leaves index null rather than throwing.
        cm.index = obj as List<int>;
        con.sendMsg(cm);
    }
    internal void sFightSoulUpgrade(int p)
    {
        Proto11403412 cm = new Proto11403412();
        cm.id = p;
        con.sendMsg(cm);
    }

    private void rFightSoulInfo(object bc)
    {
        // Failed responses are dropped silently, so no "rFightSoulInfo" notification fires and the
        // view keeps its old data.
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
            return;

        Proto51403410 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51403410)) as Proto51403410;
        AppFacade.getInstance().SendNotification("rFightSoulInfo", proto);
    }
    private void rFightSoulRefine(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
            return;

        Proto51403411 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51403411)) as Proto51403411;
        AppFacade.getInstance().SendNotification("rFightSoulRefine", proto);
    }
    private void rFightSoulUpgrade(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
            return;

        Proto51403412 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51403412)) as Proto51403412;
        AppFacade.getInstance().SendNotification("rFightSoulUpgrade", proto);
    }
}
