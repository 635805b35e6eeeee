/*
 * Resolve sends two lists of package items, one for worn and one for carried equipment, and passes
 * the reply's item_list on; bind sends one item's id, pack type and index and reports success with
 * no body.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the equipment resolve and bind requests and turns their replies into the notifications
/// EquipResolveMediator and BindMediator hear.
/// </summary>
public class EquipResolveProxy : Proxy
{
	public new static string NAME = "EquipResolveProxy";

	private IConnection con;

	public EquipResolveProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404301", rResolveEquip);
		MsgUtil.addEventListener ("51404302", rEquipBind);
	}

	internal void sResolveEquip (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404301 req = new Proto11404301 ();
		// bodyEquip and packEquip must both be List<IToolVO>; a missing or mistyped entry gives
		// null and the foreach throws.
		foreach (IToolVO vo in data ["bodyEquip"] as List<IToolVO>)
			req.bodyEquip.Add (toPackageItem (vo));
		foreach (IToolVO vo in data ["packEquip"] as List<IToolVO>)
			req.packEquip.Add (toPackageItem (vo));
		con.sendMsg<Proto11404301> (req);
	}

	private ProtoPackageItem toPackageItem (IToolVO vo)
	{
		ProtoPackageItem item = new ProtoPackageItem ();
		// The item id is text and must parse as an int, for example "1203" becomes 1203; anything
		// else throws FormatException.
		item.item_id = int.Parse (vo.id);
		item.item_index = vo.index;
		item.item_type = vo.packType;
		return item;
	}

	internal void sEquipBind (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404302 req = new Proto11404302 ();
		// Unlike resolve, id here is read straight from the Hashtable as a string before parsing.
		req.id = int.Parse ((string)data ["id"]);
		req.packType = (int)data ["packType"];
		req.index = (int)data ["index"];
		con.sendMsg<Proto11404302> (req);
	}

	void rResolveEquip (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51404301 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404301)) as Proto51404301;
		AppFacade.getInstance ().SendNotification ("r_ResolveEquip", res.item_list);
	}

	void rEquipBind (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		AppFacade.getInstance ().SendNotification ("rEquipBind");
	}
}
