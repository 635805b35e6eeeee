/*
 * Builds the two intensify requests from Hashtables and sends them on the default connection. The
 * constructor subscribes to the two reply messages. A reply with a success code is unpacked and
 * republished as a Hashtable notification named like its handler. Any other reply is dropped, so
 * no notification follows.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the equipment intensify requests and turns their replies into the notifications
/// IntensifyMediator hears.
/// </summary>
public class IntensifyProxy : Proxy
{
	public new static string NAME = "IntensifyProxy";

	private IConnection con;

	public IntensifyProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404001", rGetIntensifyEquipInfo);
		MsgUtil.addEventListener ("51404002", rIntensifyEquip);
	}

	internal void sGetIntensifyEquipInfo (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404001 req = new Proto11404001 ();
		// data must hold id as a numeric string, and packType and index as boxed ints. A missing
		// key or another type makes the parse or cast fail.
		req.id = int.Parse ((string)data ["id"]);
		req.packType = (int)data ["packType"];
		req.index = (int)data ["index"];
		con.sendMsg<Proto11404001> (req);
	}

	internal void sIntensifyEquip (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11404002 req = new Proto11404002 ();
		req.id = int.Parse ((string)data ["id"]);
		req.packType = (int)data ["packType"];
		req.index = (int)data ["index"];
		// These three flags must also be boxed ints in the table, beside the fields the info
		// request reads.
		req.autoUse = (int)data ["autoUse"];
		req.onekey = (int)data ["onekey"];
		req.usePerfect = (int)data ["usePerfect"];
		con.sendMsg<Proto11404002> (req);
	}

	void rGetIntensifyEquipInfo (object bc)
	{
		// Any code other than SUCCESS stops here, so the window hears nothing for a failed query.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51404001 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404001)) as Proto51404001;
		// The window reads the material costs as id/count tables.
		List<Hashtable> costItem = new List<Hashtable> ();
		// Each pair becomes its own table: obj_id 5 with obj_value 3 gives id 5, count 3.
		foreach (ProtoPairObj item in res.costItem) {
			Hashtable cost = new Hashtable ();
			cost ["id"] = item.obj_id;
			cost ["count"] = item.obj_value;
			costItem.Add (cost);
		}
		Hashtable table = new Hashtable ();
		table ["intensifyValue"] = res.intensifyValue;
		table ["costGold"] = res.costGold;
		table ["costCopper"] = res.costCopper;
		table ["costItem"] = costItem;
		table ["costCopperToGold"] = res.costCopperToGold;
		table ["allGold"] = res.allGold;
		AppFacade.getInstance ().SendNotification ("rGetIntensifyEquipInfo", table);
	}

	void rIntensifyEquip (object bc)
	{
		// Failed intensify replies end here too, so the window sees only successful results.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51404002 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404002)) as Proto51404002;
		Hashtable table = new Hashtable ();
		table ["packType"] = res.packType;
		table ["index"] = res.index;
		table ["intensifyValue"] = res.intensifyValue;
		table ["isUpgrade"] = res.isUpgrade;
		AppFacade.getInstance ().SendNotification ("rIntensifyEquip", table);
	}
}
