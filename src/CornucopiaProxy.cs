using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the cornucopia dungeon's requests; the entry's reply opens the cornucopia's game window
/// and the ranking's reply is told as "rCorRank". The project names no reply for the game's
/// other requests.
/// </summary>
public class CornucopiaProxy : Proxy
{
	public new static string NAME = "CornucopiaProxy";

	private IConnection con;

	public CornucopiaProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407604", rEnterGameCor);
		MsgUtil.addEventListener ("51407606", rCorRank);
	}

	internal void sChooseCor ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407601));
	}

	internal void sBeginGameCor ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407602));
	}

	internal void sCorResult ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407603));
	}

	internal void sEnterGameCor ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407604));
	}

	internal void sRewardCor ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407605));
	}

	internal void sCorRank ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407606));
	}

	void rEnterGameCor (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("menuOpen", new ModuleParam ("fubenCornucopia", 0, ModuleType.WINDOW));
	}

	void rCorRank (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rCorRank");
	}
}
