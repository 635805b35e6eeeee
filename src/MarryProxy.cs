using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// The marriage requests: a flower given to the player picked, the proposal at the matchmaker (its
/// reply opens the wedding window) and the wedding tier chosen there; the wedding push plays the
/// wedding cutscene.
/// </summary>
public class MarryProxy : Proxy
{
	public new const string NAME = "MarryProxy";

	private IConnection con;

	public MarryProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51405502", rRequestMarry);
		MsgUtil.addEventListener ("80101401", aMarry);
	}

	//送花: to the player picked in the friend list or the ranking
	internal void sGiveFlower (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405501 req = new Proto11405501 ();
		req.role_id = (long)data ["role_id"];
		req.item_id = (int)data ["item_id"];
		con.sendMsg<Proto11405501> (req);
	}

	//求婚
	internal void sRequestMarry ()
	{
		BaseCmd bcmd = new BaseCmd (11405502);
		con.sendMsg<BaseCmd> (bcmd);
	}

	//婚礼档次
	internal void sRequestMarryType (object body)
	{
		Proto11405504 req = new Proto11405504 ();
		req.type = (int)body;
		con.sendMsg<Proto11405504> (req);
	}

	private void rRequestMarry (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SendNotification ("menuOpen", new ModuleParam ("GodsentMarriageWindow", 0, ModuleParam.ACTION_OPEN));
	}

	private void aMarry (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto80101401 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80101401)) as Proto80101401;
		new CoupleRide ().playEffect (msg);
	}
}
