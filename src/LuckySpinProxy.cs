/*
 * Handles lucky-spin network messages. It sends close, info and lottery requests. Info replies,
 * lottery replies and log pushes go to the open window that matches the message's type. Icon
 * pushes update LuckySpinConfig.openList and are broadcast as rShowLotteryIcon. A message whose
 * window is closed is dropped.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class LuckySpinProxy : Proxy {
    public new static string NAME = "LuckySpinProxy";
    private IConnection con;
    public LuckySpinProxy()
        : base(NAME) {
        con = ConnectionManager.getConnection();
        MsgUtil.addEventListener("50101801", rGetInfo);
        MsgUtil.addEventListener("50101802", rLottery);
        MsgUtil.addEventListener("81400911", rLog);
        MsgUtil.addEventListener("81400912", rRefreshIcon);
    }

    //关闭窗口
    public void sCloseWindow()
    {
        BaseCmd cmd = new BaseCmd(10101803);
        con.sendMsg(cmd);        
    }

    //获取信息
    public void sGetInfo(int type)
    {
        Proto.Proto10101801 msg = new Proto.Proto10101801();
        msg.type = type;
        con.sendMsg(msg);
    }

    //发送抽奖
    public void sLottery(Proto.Proto10101802 data)
    {
        // A new message is built from the argument, so only type1 and type2 are sent.
        Proto.Proto10101802 msg = new Proto.Proto10101802();
        msg.type1 = data.type1;
        msg.type2 = data.type2;
        con.sendMsg(msg);
    }

    //返回信息
    void rGetInfo(object evt)
    {
        if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto50101801 data = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto.Proto50101801)) as Proto.Proto50101801;

            if(GetWindow(data.type)!=null)
                GetWindow(data.type).SetInitData(data);
        }
    }

    //返回抽奖
    void rLottery(object evt)
    {
        // A failed draw reopens the canClick gate so the player can try again. A successful draw
        // leaves the gate unchanged here.
        if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
            LuckySpinConfig.canClick = true;
        if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto50101802 data = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto.Proto50101802)) as Proto.Proto50101802;

            if (GetWindow(data.type1) != null)
                GetWindow(data.type1).SetLotteryData(data);
        }
    }

    //返回日志
    void rLog(object evt)
    {
        if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto81400911 data = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto.Proto81400911)) as Proto.Proto81400911;

            if (GetWindow(data.type) != null)
                GetWindow(data.type).SetLog(data);
        }
    }

    //刷新图标
    void rRefreshIcon(object evt)
    {
        if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto81400912 data = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto.Proto81400912)) as Proto.Proto81400912;
            // openList is replaced before the notification goes out, so listeners that read
            // LuckySpinConfig see the new flags.
            LuckySpinConfig.openList = data.state;
            SendNotification("rShowLotteryIcon", data.state);
        }
    }
    
    /// <summary>
    /// Type 0 maps to SpinPurchase and type 1 to SpinRecharge, and only while that window is open.
    /// Any other type, or a closed window, gives null.
    /// </summary>
    private LuckySpinWindow GetWindow(int type)
    {
        LuckySpinWindow win = null;
        switch (type)
        { 
            case 0:
                if (SpinPurchase.IsOpen())
                    win = SpinPurchase.Instance;
                break;
            case 1:
                if (SpinRecharge.IsOpen())
                    win = SpinRecharge.Instance;
                break;
            default:
                break;
        }
        return win;
    }
}
