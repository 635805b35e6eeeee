using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Asks for the gift of the downloaded game box and passes on the server's answer.
/// </summary>
public class DownloadGetGiftProxy : Proxy
{
	public new const string NAME = "DownloadGetGiftProxy";

	private IConnection con;

	public DownloadGetGiftProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51406801", rGetGameBox);
	}

	public void sGetGameBox ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406801));
	}

	void rGetGameBox (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		AppFacade.getInstance ().SendNotification ("rGetGameBox");
	}
}
