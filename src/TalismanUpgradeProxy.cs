/*
 * This proxy works like TalismanSoulProxy, but on codes 11404601–11404603, whose replies come back
 * under 51404601–51404603. Each reply, if successful, is unpacked into one notification: a list of
 * TalismanVo built with ToVo(…, true), a single TalismanVo, or a Hashtable of rank fields. Wearing
 * a talisman is not handled here.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the talisman upgrade requests and turns the server's replies into the notifications
/// TalismanUpgradeMediator hears.
/// </summary>
public class TalismanUpgradeProxy : Proxy
{
	public new const string NAME = "TalismanUpgradeProxy";

	private IConnection con;

	public TalismanUpgradeProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404601", rGetTalismanUpgradeInfo);
		MsgUtil.addEventListener ("51404602", rActivityTalismanUpgrade);
		MsgUtil.addEventListener ("51404603", rUpgradeTalisman);
	}

	public void sGetTalismanUpgradeInfo ()
	{
		BaseCmd cmd = new BaseCmd (11404601);
		con.sendMsg (cmd);
	}

	public void sActivityTalismanUpgrade (int id)
	{
		Proto11404602 req = new Proto11404602 ();
		req.id = id;
		con.sendMsg (req);
	}

	/// <summary>
	/// body must be a Hashtable with a boxed int under "id" and a boxed bool under "autoUse";
	/// anything else throws on the cast or the unboxing.
	/// </summary>
	public void sUpgradeTalisman (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404603 req = new Proto11404603 ();
		req.id = (int)data ["id"];
		req.autoUse = (bool)data ["autoUse"];
		con.sendMsg (req);
	}

	// Replies with a non-zero error code are dropped.
	private void rGetTalismanUpgradeInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404601 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404601)) as Proto51404601;
		List<object> list = new List<object> ();
		// true is passed here, where the soul proxy passes false for the same message type.
		foreach (ProtoTalisman info in msg.list)
			list.Add (TalismanData.ToVo (info, true));
		SendNotification ("rGetTalismanUpgradeInfo", list);
	}

	private void rActivityTalismanUpgrade (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404602 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404602)) as Proto51404602;
		SendNotification ("rActivityTalismanUpgrade", TalismanData.ToVo (msg.talisman, true));
	}

	private void rUpgradeTalisman (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404603 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404603)) as Proto51404603;
		// These keys (id and the four rank fields) are what TalismanUpgradeWindow.UpdateData
		// receives through the mediator, so renaming one breaks that reader.
		Hashtable table = new Hashtable ();
		table ["id"] = msg.id;
		table ["rankLvl"] = msg.rankLvl;
		table ["rankGrade"] = msg.rankGrade;
		table ["rankStar"] = msg.rankStar;
		table ["rankValue"] = msg.rankValue;
		SendNotification ("rUpgradeTalisman", table);
	}
}
