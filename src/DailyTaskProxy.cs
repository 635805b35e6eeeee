/*
 * Sends daily task requests over the default connection. When the info response reports success,
 * it broadcasts LRefreshDailyTaskInfo so that DailyTaskMediator reloads the list.
 */
using AssemblyCSharp;

//日常任务-数据层
public class DailyTaskProxy:PureMVC.Patterns.Proxy
{
    public static string NAME = "DailyTaskProxy";
    private IConnection connection;
    public DailyTaskProxy():base(NAME)
    {
        connection = ConnectionManager.getConnection("default");
        // Registered in the constructor, so each reply with this code reaches rDailyTaskInfo.
        MsgUtil.addEventListener("81401407", rDailyTaskInfo);
    }

    public void rDailyTaskInfo(object data)
    {
        // Only the error code is checked here; a failed reply sends nothing.
        if(((ByteCode)data).getErrorCode() == ErrorCode.SUCCESS)
        {
            AppFacade.getInstance().SendNotification("LRefreshDailyTaskInfo");
        }
    }

    /**
     * 请求获取相应信息
     */
    public void sGetDailyTaskInfo()
    {
        BaseCmd p = new BaseCmd(11401460);
        this.connection.sendMsg(p);
    }

    /**
     * 请求领取奖励
     */
    public void sGetDailyTaskReward(int id)
    {
        Proto.Proto11401461 p = new Proto.Proto11401461();
        p.id = id;
        this.connection.sendMsg(p);
    }
}
