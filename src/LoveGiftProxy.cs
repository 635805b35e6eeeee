/*
 * Handles love-gift network traffic. It sends the info and draw requests as bare commands.
 * Successful info replies and show-icon pushes become rLoveGiftInfo and aShowLoveGiftIcon
 * notifications. Messages with any other error code are dropped without notice.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class LoveGiftProxy : Proxy {
    public new static string NAME = "LoveGiftProxy";

    private IConnection con;

    public LoveGiftProxy()
        : base(NAME) {
        con = ConnectionManager.getConnection();
        MsgUtil.addEventListener("51401806", rLoveGiftInfo);
        MsgUtil.addEventListener("81401805", aShowLoveGift);

    }

    internal void sDrawLoveGift() {
        BaseCmd cmd = new BaseCmd(11401807);
        con.sendMsg(cmd);
    }

    internal void sLoveGiftInfo() {
        BaseCmd cmd = new BaseCmd(11401806);
        con.sendMsg(cmd);
    }

    void rLoveGiftInfo(object evt) {
        if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto51401806 data = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto.Proto51401806)) as Proto.Proto51401806;
        SendNotification("rLoveGiftInfo", data);
    }

    private void aShowLoveGift(object evt) {
        if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto81401805 data = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto.Proto81401805)) as Proto.Proto81401805;
        // The icon notification body is a bool that is true only when show equals 1.
        SendNotification("aShowLoveGiftIcon", data.show == 1);
    }
}
