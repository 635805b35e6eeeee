using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the main window's requests: a red dot seen or dismissed, the download reward's state and
/// its taking; puts the tip states the server pushes into TipsIconVo for the HUD's red dots.
/// </summary>
public class MainWinProxy : Proxy
{
	public new static string NAME = "MainWinProxy";

	private IConnection con;

	public MainWinProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407904", rResourceRewardState);
		MsgUtil.addEventListener ("51407905", rResourceRewardGet);
		// 81407901 is a server push with no request: the tip states, by tip id.
		MsgUtil.addEventListener ("81407901", aTipsStatue);
	}

	/// <summary>The red dot of the tip tipId was seen.</summary>
	internal void sClickTipIcon (int tipId)
	{
		Proto11407902 req = new Proto11407902 ();
		req.tip_id = tipId;
		con.sendMsg<Proto11407902> (req);
	}

	internal void sIgnoreTipsItem ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407903));
	}

	internal void sResourceRewardState ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407904));
	}

	internal void sResourceRewardGet ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407905));
	}

	/// <summary>State 1: the download reward waits to be taken, which shows the award panel's
	/// download icon.</summary>
	void rResourceRewardState (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407904 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407904)) as Proto51407904;
		AutoUpdateUtil.hasDownReward = rep.state == 1;
		SendNotification ("rResourceRewardState", rep.state);
	}

	/// <summary>The reward taken: its new state, then the window's buttons and tip follow it.</summary>
	void rResourceRewardGet (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407905 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407905)) as Proto51407905;
		AutoUpdateUtil.hasDownReward = rep.state == 1;
		SendNotification ("rResourceRewardState", rep.state);
		SendNotification ("RupdateState");
	}

	void aTipsStatue (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto81407901 push = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto81407901)) as Proto81407901;
		foreach (ProtoPairObj tip in push.tips) {
			TipsIconVo.tipsStatue [tip.obj_id] = tip.obj_value;
			SendNotification ("rUpdateSingleIconTips", tip.obj_id);
		}
	}
}
