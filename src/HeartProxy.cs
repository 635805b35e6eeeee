/*
 * Sends the four request messages for the level and skill features over the "default" connection.
 * It also turns replies into PureMVC notifications. Each handler drops a reply whose error code is
 * not SUCCESS, deserializes the body, and forwards it under a fixed notification name.
 */
using AssemblyCSharp;

/// <summary>
/// 宝物系统
/// </summary>
public class HeartProxy : PureMVC.Patterns.Proxy
{
	public static new string NAME = "HeartProxy";

	private IConnection con;

	/// <summary>
	/// The reply listeners are registered once, when the proxy is constructed.
	/// </summary>
	public HeartProxy() : base(NAME)
	{
		// The connection is fetched once in the constructor and reused by every send method.
		con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51403101", rHeartInfo);
        // Both reply codes go to rHeartInfo and are decoded as Proto51403101, so both reach views
        // as "rHeartInfo".
        MsgUtil.addEventListener("51403102", rHeartInfo);
        MsgUtil.addEventListener("51403104", rHeartSkillInfo);
        MsgUtil.addEventListener("51403103", rHeartSkillUpdate);

	}
	
	internal void sHeartInfo()
	{
		BaseCmd bc = new BaseCmd(11403101);
		con.sendMsg(bc);
	}

	internal void sUpgradeHeart(bool auto)
	{
		Proto.Proto11403102 msg = new Proto.Proto11403102();
		// The protocol field is an int, so the flag is sent as 1 or 0.
		msg.auto_buy = auto == true ? 1 :0;
		con.sendMsg(msg);
	}

	internal void sUpgradeHeartSkill(int id)
	{
		Proto.Proto11403103 upgradeMsg = new Proto.Proto11403103();
        upgradeMsg.skil_id = id;
		con.sendMsg(upgradeMsg);
	}

	internal void sHeartSkillInfo(int id)
	{
		Proto.Proto11403104 msg = new Proto.Proto11403104();
		msg.skill_id = id;
		con.sendMsg(msg);
	}

	private void rHeartInfo(object bc)
	{
		ByteCode bytes = bc as ByteCode;
		if (bytes.getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto.Proto51403101 msg = MsgUtil.unSerialize(bytes.getBody(), typeof(Proto.Proto51403101)) as Proto.Proto51403101;
		AppFacade.getInstance().SendNotification("rHeartInfo", msg);
	}

	private void rHeartSkillInfo(object bc)
	{
		ByteCode bytes = bc as ByteCode;
		if (bytes.getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto.Proto51403102 msg = MsgUtil.unSerialize(bytes.getBody(), typeof(Proto.Proto51403102)) as Proto.Proto51403102;
		AppFacade.getInstance().SendNotification("rHeartSkillInfo", msg);
	}

    private void rHeartSkillUpdate(object bc)
    {
        ByteCode bytes = bc as ByteCode;
        if (bytes.getErrorCode() != ErrorCode.SUCCESS)
            return;

        // Only success is forwarded. The reply body is not decoded, so listeners must request
        // fresh data themselves.
        AppFacade.getInstance().SendNotification("rUpgradeHeartSkill");
    }
}
