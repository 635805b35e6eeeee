/*
 * Gets the default connection and binds the upgrade reply listener when the proxy is constructed.
 * The proxy must exist before a reply can become the "rUpgradeEquip" notification.
 */
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the equipment upgrade requests and turns the upgrade reply into the notification
/// UpgradeEquipMediator hears.
/// </summary>
public class UpgradeEquipProxy : Proxy
{
	public new static string NAME = "UpgradeEquipProxy";

	private IConnection con;

	public UpgradeEquipProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404102", rUpgradeEquip);
	}

	internal void sGetUpgradeEquipInfo ()
	{
		BaseCmd bcmd = new BaseCmd (11404101);
		con.sendMsg<BaseCmd> (bcmd);
	}

	internal void sUpgradeEquip (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404102 req = new Proto11404102 ();
		// The body table must hold "id" as a string of digits, and "packType", "index" and
		// "autoBuy" as boxed ints. Anything else throws before the request is sent.
		req.id = int.Parse ((string)data ["id"]);
		req.packType = (int)data ["packType"];
		req.index = (int)data ["index"];
		req.autoBuy = (int)data ["autoBuy"];
		con.sendMsg<Proto11404102> (req);
	}

	void rUpgradeEquip (object bc)
	{
		// A failed reply sends no notification, so the window hears only of successful upgrades.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51404102 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404102)) as Proto51404102;
		AppFacade.getInstance ().SendNotification ("rUpgradeEquip", res.newId);
	}
}
