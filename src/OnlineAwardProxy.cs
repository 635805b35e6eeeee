using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the online award requests; each reply gives the time left to the next award and the
/// awards waiting, as the window and the main screen's icon read them.
/// </summary>
public class OnlineAwardProxy : Proxy
{
	public new const string NAME = "OnlineAwardProxy";

	private IConnection con;

	public OnlineAwardProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51406601", rGetOnlineAwardInfo);
		MsgUtil.addEventListener ("51406602", rGetOnlineAward);
	}

	public void sGetOnlineAwardInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406601));
	}

	public void sGetOnlineAward ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406602));
	}

	void rGetOnlineAwardInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406601 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406601)) as Proto51406601;
		sendAwardState (data.left_time, data.award_num);
	}

	void rGetOnlineAward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406602 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406602)) as Proto51406602;
		sendAwardState (data.left_time, data.award_num);
	}

	private void sendAwardState (int leftTime, int awardNum)
	{
		Hashtable table = new Hashtable ();
		table ["left_time"] = leftTime;
		table ["award_num"] = awardNum;
		AppFacade.getInstance ().SendNotification ("onlineAwardNoti", table);
	}
}
