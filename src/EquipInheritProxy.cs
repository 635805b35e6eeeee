/*
 * Copies four Hashtable entries into the request and, on a successful reply, passes only its
 * itemId on as the rEquipInherit body.
 */
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the equipment inherit request and turns its reply into the notification
/// EquipInheritMediator hears.
/// </summary>
public class EquipInheritProxy : Proxy
{
	public new static string NAME = "EquipInheritProxy";

	private IConnection con;

	public EquipInheritProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404201", rEquipInherit);
	}

	internal void sEquipInherit (object body)
	{
		// src_item and des_item must be ProtoPackageItem or they become null; operate and autoBuy
		// must be boxed ints, and a missing one throws on unboxing.
		Hashtable data = body as Hashtable;
		Proto11404201 req = new Proto11404201 ();
		req.src_item = data ["src_item"] as ProtoPackageItem;
		req.des_item = data ["des_item"] as ProtoPackageItem;
		req.operate = (int)data ["operate"];
		req.autoBuy = (int)data ["autoBuy"];
		con.sendMsg<Proto11404201> (req);
	}

	void rEquipInherit (object bc)
	{
		// Failed replies are dropped, so the window hears nothing.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51404201 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404201)) as Proto51404201;
		AppFacade.getInstance ().SendNotification ("rEquipInherit", res.itemId);
	}
}
