/*
 * Registers handlers for three reply ids when built and sends the three matching requests over the
 * default connection. Each send reads its arguments from a Hashtable body by fixed keys; each
 * reply handler drops failed replies, unpacks the body and passes its fields on in a Hashtable
 * notification for the mediator.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// Sends the equipment wash requests and turns their replies into the notifications
	/// EquipWashMediator hears.
	/// </summary>
	public class EquipWashProxy : Proxy
	{
		/// <summary>
		/// Name under which the facade registers and finds this proxy.
		/// </summary>
		public new const string NAME = "EquipWashProxy";

		private IConnection con;

		public EquipWashProxy () : base (NAME)
		{
			con = ConnectionManager.getConnection ("default");
			MsgUtil.addEventListener ("51404401", rEquipWashInfo);
			MsgUtil.addEventListener ("51404402", rWashEquip);
			MsgUtil.addEventListener ("51404403", rEquipWashSave);
		}

		public void sEquipWashInfo (object body)
		{
			Hashtable data = body as Hashtable;
			EquipVO vo = data ["item"] as EquipVO;
			Proto11404401 req = new Proto11404401 ();
			// The (int) casts need each key present as a boxed int, or they throw.
			req.is_batch = (int)data ["is_batch"];
			req.item = new ProtoPackageItem ();
			// vo.id is a string and must parse as an int.
			req.item.item_id = int.Parse (vo.id);
			req.item.item_index = vo.index;
			req.item.item_type = vo.packType;
			con.sendMsg<Proto11404401> (req);
		}

		public void sWashEquip (object body)
		{
			Hashtable data = body as Hashtable;
			Proto11404402 req = new Proto11404402 ();
			req.id = (int)data ["id"];
			req.type = (int)data ["type"];
			req.index = (int)data ["index"];
			req.is_special = (int)data ["is_special"];
			req.is_batch = (int)data ["is_batch"];
			req.is_auto_buy = (int)data ["is_auto_buy"];
			// as gives null when lockList is missing or not a List<int>.
			req.lockList = data ["lockList"] as List<int>;
			con.sendMsg<Proto11404402> (req);
		}

		public void sEquipWashSave (object body)
		{
			Hashtable data = body as Hashtable;
			Proto11404403 req = new Proto11404403 ();
			req.id = (int)data ["id"];
			req.packIndex = (int)data ["packIndex"];
			req.type = (int)data ["type"];
			req.is_batch = (int)data ["is_batch"];
			req.lockList = data ["lockList"] as List<int>;
			// Only the batch window's save names the chosen result row.
			if (data.ContainsKey ("index"))
				req.index = (int)data ["index"];
			con.sendMsg<Proto11404403> (req);
		}

		void rEquipWashInfo (object bc)
		{
			// Any error code other than SUCCESS sends no notification.
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
			Proto51404401 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404401)) as Proto51404401;
			Hashtable table = new Hashtable ();
			table ["id"] = res.id;
			table ["luckValue"] = res.luckValue;
			table ["is_batch"] = res.is_batch;
			table ["info"] = res.info;
			SendNotification ("rEquipWashInfo", table);
		}

		void rWashEquip (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
			Proto51404402 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404402)) as Proto51404402;
			Hashtable table = new Hashtable ();
			table ["id"] = res.id;
			table ["luck_num"] = res.luck_num;
			table ["washResult"] = res.washResult;
			// Sent as rEquipWash, not rWashEquip.
			SendNotification ("rEquipWash", table);
		}

		void rEquipWashSave (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
			Proto51404403 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404403)) as Proto51404403;
			Hashtable table = new Hashtable ();
			table ["id"] = res.id;
			table ["info"] = res.info;
			SendNotification ("rEquipWashSave", table);
		}
	}
}
