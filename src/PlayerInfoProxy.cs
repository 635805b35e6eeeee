using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the role window's requests (the role's properties, wearing and taking off equipment) and
/// passes on their replies; the worn and packed items themselves change by the pack's pushes.
/// </summary>
public class PlayerInfoProxy : Proxy
{
	public new const string NAME = "PlayerInfoProxy";

	private IConnection con;

	public PlayerInfoProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51405101", rGetPlayerPropertyInfo);
		MsgUtil.addEventListener ("51405102", rGetonEquip);
		MsgUtil.addEventListener ("51405103", rGetoffEquip);
	}

	public void sGetPlayerPropertyInfo ()
	{
		BaseCmd cmd = new BaseCmd (11405101);
		con.sendMsg (cmd);
	}

	public void sGetonEquip (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405102 req = new Proto11405102 ();
		req.packType = (int)data ["packType"];
		req.index = (int)data ["index"];
		req.id = int.Parse ((string)data ["id"]);
		con.sendMsg (req);
	}

	public void sGetoffEquip (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405103 req = new Proto11405103 ();
		req.packType = (int)data ["packType"];
		req.index = (int)data ["index"];
		req.id = int.Parse ((string)data ["id"]);
		con.sendMsg (req);
	}

	// Replies with a non-zero error code are dropped.
	private void rGetPlayerPropertyInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405101 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405101)) as Proto51405101;
		PlayerData.getInstance ().data.fighting = msg.force;
		if (PlayerInfoPanel.instance != null)
			PlayerInfoPanel.instance.updateForce ();
	}

	private void rGetonEquip (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SendNotification ("rGetonEquip");
	}

	private void rGetoffEquip (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SendNotification ("rGetoffEquip");
	}
}
