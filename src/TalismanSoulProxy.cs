/*
 * Each s-method builds one request and writes it to the "default" connection. The reply comes back
 * under the same code with its leading 1 replaced by 5 (11404701 → 51404701), and the listener
 * registered in the constructor handles it. Requests and replies are not matched up, so a reply
 * handler works only from the message it receives. "rChangeTalisman" is heard by
 * TalismanUpgradeMediator, which is why the upgrade command borrows sChangeTalisman from this
 * proxy.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the talisman soul requests (and wearing a talisman, for both talisman windows) and turns
/// the server's replies into the notifications TalismanSoulMediator hears.
/// </summary>
public class TalismanSoulProxy : Proxy
{
	public new const string NAME = "TalismanSoulProxy";

	private IConnection con;

	public TalismanSoulProxy () : base (NAME)
	{
		// The listeners are attached when the proxy is constructed, so no reply is turned into a
		// notification before this proxy exists.
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404701", rGetTalismanInfo);
		MsgUtil.addEventListener ("51404702", rActivityTalisman);
		MsgUtil.addEventListener ("51404703", rSoulTalisman);
		MsgUtil.addEventListener ("51404704", rChangeTalisman);
	}

	/// <summary>
	/// The request carries only the command code, with no body; the answer arrives in
	/// rGetTalismanInfo.
	/// </summary>
	public void sGetTalismanInfo ()
	{
		BaseCmd cmd = new BaseCmd (11404701);
		con.sendMsg (cmd);
	}

	public void sActivityTalisman (int id)
	{
		Proto11404702 req = new Proto11404702 ();
		req.id = id;
		con.sendMsg (req);
	}

	/// <summary>
	/// body must be a Hashtable holding a boxed int under "id" and a boxed bool under "autoUse". A
	/// body of another type leaves data null and the indexing throws; a missing key or wrongly
	/// boxed value makes the unboxing cast throw.
	/// </summary>
	public void sSoulTailsman (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404703 req = new Proto11404703 ();
		req.id = (int)data ["id"];
		req.autoUse = (bool)data ["autoUse"];
		con.sendMsg (req);
	}

	/// <summary>
	/// Same Hashtable contract as sSoulTailsman, with a bool under "isPut" instead of "autoUse".
	/// </summary>
	public void sChangeTalisman (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404704 req = new Proto11404704 ();
		req.id = (int)data ["id"];
		req.isPut = (bool)data ["isPut"];
		con.sendMsg (req);
	}

	// Replies with a non-zero error code are dropped.
	private void rGetTalismanInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404701 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404701)) as Proto51404701;
		List<object> list = new List<object> ();
		// ToVo gets false here; TalismanUpgradeProxy converts the same ProtoTalisman type with
		// true.
		foreach (ProtoTalisman info in msg.list)
			list.Add (TalismanData.ToVo (info, false));
		SendNotification ("rGetTalismanSoulInfo", list);
	}

	private void rActivityTalisman (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404702 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404702)) as Proto51404702;
		SendNotification ("rActivityTalismanSoul", TalismanData.ToVo (msg.talisman, false));
	}

	private void rSoulTalisman (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404703 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404703)) as Proto51404703;
		// The keys copy the reply's field names, and whoever handles "rSoulTalisman" must read
		// them with exactly these strings.
		Hashtable table = new Hashtable ();
		table ["id"] = msg.id;
		table ["qualityLvl"] = msg.qualityLvl;
		table ["qualityGrade"] = msg.qualityGrade;
		table ["qualityStar"] = msg.qualityStar;
		table ["qualityValue"] = msg.qualityValue;
		table ["skillId"] = msg.skillId;
		table ["skillLvl"] = msg.skillLvl;
		SendNotification ("rSoulTalisman", table);
	}

	private void rChangeTalisman (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51404704 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404704)) as Proto51404704;
		// The bool is boxed; TalismanUpgradeMediator unboxes it with a (bool) cast for
		// ChangeBtnState.
		SendNotification ("rChangeTalisman", msg.isPut);
	}
}
