/*
 * Turns mall requests into protobuf messages on the default connection, and turns the replies into
 * notifications. Each category reply is cached by shop type in mallList, and the whole table is
 * resent each time. A reply whose error code is non-zero is dropped without any notification.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the mall's requests: a category's goods, a purchase, a gift to another player and a
/// fashion bought directly; the goods of each category asked so far are handed to the mall window
/// together.
/// </summary>
public class MallProxy : Proxy
{
	public new const string NAME = "MallProxy";

	private IConnection con;
	// shop type -> List<object> of MallItemVO, the categories the server sent so far
	private Hashtable mallList = new Hashtable ();

	public MallProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51405401", rGetMallInfo);
		MsgUtil.addEventListener ("51405402", rMallPresent);
		MsgUtil.addEventListener ("51405403", rMallBuy);
	}

	//商城分类物品
	internal void sGetMallInfo (object body)
	{
		Proto11405401 req = new Proto11405401 ();
		// The body must be a boxed int shop type; any other type throws on unboxing.
		req.shop_type = (int)body;
		con.sendMsg<Proto11405401> (req);
	}

	//赠送
	internal void sMallPresent (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405402 req = new Proto11405402 ();
		// The Hashtable must hold int values for item_amount, item_id and shop_type and a string
		// for player_name. A missing key returns null, and unboxing that null into an int throws
		// NullReferenceException.
		req.item_amount = (int)data ["item_amount"];
		req.item_id = (int)data ["item_id"];
		req.player_name = (string)data ["player_name"];
		req.shop_type = (int)data ["shop_type"];
		con.sendMsg<Proto11405402> (req);
	}

	//购买
	internal void sMallBuy (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405403 req = new Proto11405403 ();
		req.item_amount = (int)data ["item_amount"];
		req.item_id = (int)data ["item_id"];
		req.shop_type = (int)data ["shop_type"];
		con.sendMsg<Proto11405403> (req);
	}

	//直接购买时装
	internal void sBuyFashionDirectly (object body)
	{
		Proto11405404 req = new Proto11405404 ();
		req.item_id = (int)body;
		con.sendMsg<Proto11405404> (req);
	}

	void rGetMallInfo (object bc)
	{
		// A non-zero error code ends handling here, so the window keeps its previous data.
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51405401 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405401)) as Proto51405401;
		List<object> list = new List<object> ();
		foreach (ProtoMallItem info in msg.mall_list) {
			MallItemVO itemVo = new MallItemVO ();
			itemVo.shop_type = msg.shop_type;
			itemVo.index = info.item_pos;
			itemVo.id = info.item_id;
			// The type ids are copied one by one into the VO's own typeList.
			for (int i = 0; i < info.item_type_list.Count; i++) {
				itemVo.typeList.Add (info.item_type_list [i]);
			}
			itemVo.money_type = info.money_type;
			itemVo.base_price = info.prime_price;
			itemVo.curr_price = info.cur_price;
			itemVo.vip_price = info.vip_price;
			itemVo.limit_type = info.limit_condt_type;
			// Both limit counts are read only when limit_type is above 0; otherwise they keep
			// their default values.
			if (itemVo.limit_type > 0) {
				// obj_id of the pair holds the per-person limit and obj_value holds the
				// server-wide limit.
				itemVo.person_limit_num = info.limit_condt.obj_id;
				itemVo.server_limit_num = info.limit_condt.obj_value;
			}
			list.Add (itemVo);
		}
		// Replaces this category's list and leaves the others cached. For example, a reply for
		// shop type 1 and then one for shop type 2 means the second notification carries both
		// lists.
		mallList [msg.shop_type] = list;
		Hashtable data = new Hashtable ();
		data ["activity_active"] = msg.activity_active;
		data ["activity_time"] = msg.activity_time;
		// The same mallList instance is sent each time, so the window sees later updates to it.
		data ["mall_list"] = mallList;
		SendNotification ("rGetMallInfo", data);
	}

	void rMallPresent (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		SendNotification ("rMallPresent");
	}

	void rMallBuy (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		// Sent without a body; MallMediator turns it into refreshLeftNum(null).
		SendNotification ("rMallBuy");
	}
}
