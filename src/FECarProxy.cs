using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Faction express car requests. The server answers the entry with the role's new scene (the
/// role push 80400101): the express's scene 30401 puts up its tip panel. A car's place goes to the
/// map's cart icon (CurrentMapPanel.dartMove, through the map window).
/// </summary>
public class FECarProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "FECarProxy";

	IConnection con;

	public FECarProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51406203", rFECarPositionInfo);
	}

	public void sFECarInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406201));
	}

	/// <param name="i">the car chosen in FECarChooseView</param>
	public void sFEChooseCar (int i)
	{
		Proto11406202 msg = new Proto11406202 ();
		msg.i = i;
		con.sendMsg<Proto11406202> (msg);
	}

	public void sFECarPositionInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406203));
	}

	void rFECarPositionInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51406203 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406203)) as Proto51406203;
		UsData vo = new UsData ();
		vo.roleId = msg.roleId;
		vo.kind = msg.kind;
		vo.px = msg.px;
		vo.py = msg.py;
		SendNotification ("r_FECarPositionInfo", vo);
	}

	public void sFactionExpressEnter ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406204));
	}
}
