/*
 * Sends bind-gift requests over the shared connection and turns server replies into notifications.
 * Message 50100091 carries the gift info on to the mediator, and 80100091 becomes a bool that
 * controls showing the gift icon; both listeners are added in the constructor.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

public class BindGiftProxy : Proxy
{
    public static string NAME = "BindGiftProxy";

    private IConnection con = null;
    public BindGiftProxy() : base(NAME)
    {
        this.con = ConnectionManager.getConnection();
        MsgUtil.addEventListener("50100091", new MsgUtil.funcDelegate(rBindGiftInfo));
        MsgUtil.addEventListener("80100091", new MsgUtil.funcDelegate(aShowBindGift));
    }
    
    internal void sDrawBindGift()
    {
        BaseCmd type = new BaseCmd(10100092);
        this.con.sendMsg<BaseCmd>(type);
    }

    internal void sBindGiftInfo()
    {
        BaseCmd type = new BaseCmd(10100091);
        this.con.sendMsg<BaseCmd>(type);
    }

    private void rBindGiftInfo(object evt)
    {
        ByteCode byteCode = evt as ByteCode;
        // Replies with a non-success error code are dropped without any notification.
        if (byteCode.getErrorCode() != ErrorCode.SUCCESS) return;
        Proto50100091 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto50100091)) as Proto50100091;
        SendNotification("rBindGiftInfo", data);
    }

    private void aShowBindGift(object evt)
    {
        ByteCode byteCode = evt as ByteCode;
        if (byteCode.getErrorCode() != ErrorCode.SUCCESS) return;
        Proto80100091 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto80100091)) as Proto80100091;
        // Only a status of 1 yields true; any other value yields false.
        base.SendNotification("aShowBindGiftIcon", data.status == 1);
    }

}
