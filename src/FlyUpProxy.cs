using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// Sends the fly up requests; each reply (no fields) is passed on as rFlyUpInfo.
/// </summary>
public class FlyUpProxy : Proxy
{
	public new const string NAME = "FlyUpProxy";

	private IConnection con;

	public FlyUpProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404901", rFlyUpInfo);
		MsgUtil.addEventListener ("51404902", rFlyUpInfo);
	}

	public void sFlyUpInfo ()
	{
		BaseCmd cmd = new BaseCmd (11404901);
		con.sendMsg (cmd);
	}

	public void sFlyUp ()
	{
		BaseCmd cmd = new BaseCmd (11404902);
		con.sendMsg (cmd);
	}

	// Replies with a non-zero error code are dropped.
	private void rFlyUpInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SendNotification (NotiConst.R_FLY_UP_INFO);
	}
}
