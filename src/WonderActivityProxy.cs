/*
 * Sends the wonder activity info request and the award claim over the default connection and
 * listens for two server messages. On success, each handler unpacks the body and broadcasts its
 * award_states as L_RefleshWonderActivityPanel.
 */
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the wonder activity requests; each reply gives the state of each award (1 can be taken)
/// to the window ("L_RefleshWonderActivityPanel").
/// </summary>
public class WonderActivityProxy : Proxy
{
	public new const string NAME = "WonderActivityProxy";

	private IConnection con;

	public WonderActivityProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		// The listeners are added in the constructor, so they are live from the moment the proxy
		// exists.
		MsgUtil.addEventListener ("51406901", rGetWonderActivityInfo);
		MsgUtil.addEventListener ("51406902", rGetWonderActivityAward);
	}

	public void sGetWonderActivityInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406901));
	}

	public void sGetWonderActivityAward (int index)
	{
		Proto11406902 req = new Proto11406902 ();
		req.index = index;
		con.sendMsg<Proto11406902> (req);
	}

	void rGetWonderActivityInfo (object bc)
	{
		// A reply with any error code is dropped, which leaves the window's buttons as they were.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406901 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406901)) as Proto51406901;
		AppFacade.getInstance ().SendNotification ("L_RefleshWonderActivityPanel", data.award_states);
	}

	void rGetWonderActivityAward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406902 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406902)) as Proto51406902;
		AppFacade.getInstance ().SendNotification ("L_RefleshWonderActivityPanel", data.award_states);
	}
}
