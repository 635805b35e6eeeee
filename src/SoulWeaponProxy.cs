/*
 * Sends soul-weapon requests over the "default" connection and turns the two subscribed server
 * responses into facade notifications. The s-methods each build one protocol message and send it
 * without waiting. The r-handlers check the error code, deserialize the body and rebroadcast it
 * under a "r…" name for other listeners. sSoulWeaponShowModle only raises a local notification.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using AssemblyCSharp;

public class SoulWeaponProxy : Proxy
{
    private IConnection con;
    public static string NAME = "SoulWeaponProxy";
    public SoulWeaponProxy() :
        base(NAME)
    {
        con = ConnectionManager.getConnection("default");

        // The handlers are registered once in the constructor, so each response ID reaches this
        // proxy as long as it lives.
        MsgUtil.addEventListener("51403401", rSoulWeaponInfo);
        MsgUtil.addEventListener("51403404", rSoulWeaponSkillInfo);
    }

    internal void sSoulWeaponInfo()
    {
        BaseCmd cmd = new BaseCmd(11403401);
        con.sendMsg(cmd);
    }

    internal void sUptradeSoulWeapon(bool auto)
    {
        Proto.Proto11403402 cmd = new Proto.Proto11403402();
        // The auto-buy flag is sent as 1 or 0; the shape ID is always 1.
        cmd.auto_buy = auto ? 1 : 0;
        cmd.shape_id = 1;
        con.sendMsg(cmd);
    }

    internal void sUpgradeSoulWeaponSkill(int id)
    {
        Proto.Proto11403403 cmd = new Proto.Proto11403403();
        cmd.skill_id = id;
        con.sendMsg(cmd);
    }

    internal void sSoulWeaponSkillInfo(int id)
    {
        Proto.Proto11403404 cmd = new Proto.Proto11403404();
        cmd.skill_id = id;
        con.sendMsg(cmd);
    }

    internal void sSoulWeaponShowInfo(object body)
    {
        // The body must be a Hashtable holding boxed ints under "hide" and "id"; otherwise the
        // cast or lookup throws before anything is sent.
        Hashtable hash = body as Hashtable;
        Proto.Proto11403405 cmd = new Proto.Proto11403405();
        cmd.hide = (int)hash["hide"];
        cmd.id = (int)hash["id"];
        con.sendMsg(cmd);
    }

    internal void sSoulWeaponShowModle(bool obj)
    {
        AppFacade.getInstance().SendNotification("RSoulWeaponShowModel",obj);
    }

    private void rSoulWeaponInfo(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        // Failed responses are dropped with no notification, so listeners see nothing.
        if (byteCode.getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        Proto.Proto51403401 info = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto51403401)) as Proto.Proto51403401;
        AppFacade.getInstance().SendNotification("rSoulWeaponInfo", info);
    }

    private void rSoulWeaponSkillInfo(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        Proto.Proto51403404 info = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto51403404)) as Proto.Proto51403404;
        AppFacade.getInstance().SendNotification("rSoulWeaponSkillInfo", info);
    }
}
