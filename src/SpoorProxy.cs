/*
 * Sends footprint requests over the default connection and turns the server's replies into
 * application notifications. Each s-method sends a request with a code 114032xx. The reply comes
 * back as 514032xx and reaches the handler registered in the constructor. Handlers drop replies
 * whose error code is not SUCCESS, unpack the body and forward it under a notification name.
 * Message 80103201 gets the same check, but it stores the new illusion id in SpoorUtil and opens
 * the illusion and pack modules.
 */
using System;
using PureMVC.Patterns;
using AssemblyCSharp;

public class SpoorProxy : Proxy
{
    public static String NAME = "SpoorProxy";
    /// <summary>
    /// Obtained once in the constructor and shared by every send method.
    /// </summary>
    IConnection con;

    public SpoorProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection("default");

        // Each reply code equals the matching request code below with the leading 11 changed to
        // 51.
        MsgUtil.addEventListener("51403201", rUpgradeSpoor);
        MsgUtil.addEventListener("51403202", rWearSpoor);
        MsgUtil.addEventListener("51403203", rSetSpoorIllusion);
        MsgUtil.addEventListener("51403204", rSpoorInfo);
        MsgUtil.addEventListener("51403205", rSpoorIllusionInfo);

        MsgUtil.addEventListener("80103201", aNewGetSpoorIllsuion);
    }

    //升级图腾等级(buy:true-是，false-否是否元宝购买)
    internal void sUpgradeSpoor(bool p)
    {
        Proto.Proto11403201 cmd = new Proto.Proto11403201();
        cmd.buy = p;
        con.sendMsg<Proto.Proto11403201>(cmd);
    }

    //使用图腾(spoor_id:1=普通足迹，2=剑神即剑仙、3=剑圣即剑魔、4=剑帝即剑神，根据id自动选择兽决，技能连将使用该ID)
    internal void sWearSpoor(int p)
    {
        Proto.Proto11403202 cmd = new Proto.Proto11403202();
        cmd.spoor_id = p;
        con.sendMsg<Proto.Proto11403202>(cmd);
    }

    internal void sSetSpoorIllusion(int p)
    {
        Proto.Proto11403203 cmd = new Proto.Proto11403203();
        cmd.illusion_id = p;
        con.sendMsg<Proto.Proto11403203>(cmd);
    }

    /// <summary>
    /// Info requests carry no fields, so a bare BaseCmd holding only the request code is sent.
    /// </summary>
    internal void sSpoorInfo()
    {
        BaseCmd bc = new BaseCmd(11403204);
        con.sendMsg<BaseCmd>(bc);
    }

    internal void sSpoorIllusionInfo()
    {
        BaseCmd bc = new BaseCmd(11403205);
        con.sendMsg<BaseCmd>(bc);
    }

    private void rUpgradeSpoor(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
    }
    private void rWearSpoor(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        // Only the worn id goes on, as the int body of rWearSpoor.
        Proto.Proto51403202 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto.Proto51403202)) as Proto.Proto51403202;
        AppFacade.getInstance().SendNotification("rWearSpoor", msg.spoor_id);
    }

    private void rSetSpoorIllusion(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        Proto.Proto51403203 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto.Proto51403203)) as Proto.Proto51403203;
        AppFacade.getInstance().SendNotification("rSetSpoorIllusion", msg.illusion_id);
    }

    private void rSpoorInfo(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        Proto.Proto51403204 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto.Proto51403204)) as Proto.Proto51403204;
        // The whole reply object becomes the notification body, unlike the wear and illusion
        // handlers, which pass on a single id.
        AppFacade.getInstance().SendNotification("aSpoorInfo", msg);
    }

    private void rSpoorIllusionInfo(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        Proto.Proto51403205 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto.Proto51403205)) as Proto.Proto51403205;
        AppFacade.getInstance().SendNotification("aSpoorIllusionInfo", msg);
    }

    private void aNewGetSpoorIllsuion(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
        {
            return;
        }
        Proto.Proto80103201 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto.Proto80103201)) as Proto.Proto80103201;
        // The id is stored before either module is opened, so it is already set when they are
        // shown.
        SpoorUtil.newGetId = msg.illusion_id;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpoorIllusion", 0, ModuleParam.ACTION_OPEN));
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack"));
    }

}
