using System;
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Lucky recharge requests and replies: the activity's info and the lucky points shop. The project
/// names no reply for the prize list (sLuckyPrizeInfo), so that request sends nothing.
/// </summary>
public class RechargeLuckyProxy : Proxy
{
	public new const string NAME = "RechargeLuckyProxy";

	private IConnection con;

	public RechargeLuckyProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("50100043", rRechargeLuckyInfo);
		MsgUtil.addEventListener ("51400014", rShowLuckyShop);
		MsgUtil.addEventListener ("51400015", rBuyLuckyShopItem);
	}

	public void sRechargeLuckyInfo ()
	{
		BaseCmd cmd = new BaseCmd (10100043);
		con.sendMsg (cmd);
	}

	public void sShowLuckyShop ()
	{
		BaseCmd cmd = new BaseCmd (11400014);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// The body is ShopBuyWindow's table: shop_type and buy_amount as ints, item_id as a numeric
	/// string, and pay_type when the item has a price in money or materials.
	/// </summary>
	public void sBuyLuckyShopItem (object data)
	{
		Hashtable hash = data as Hashtable;
		Proto11400015 msg = new Proto11400015 ();
		msg.shop_type = (int)hash ["shop_type"];
		msg.item_id = int.Parse (hash ["item_id"] as string);
		msg.buy_amount = (int)hash ["buy_amount"];
		msg.pay_type = Convert.ToInt32 (hash ["pay_type"]);
		con.sendMsg (msg);
	}

	// Replies with a non-zero error code are dropped.
	private void rRechargeLuckyInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto50100043 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100043)) as Proto50100043;
		SendNotification ("rRechargeLuckyInfo", msg);
	}

	private void rShowLuckyShop (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto51400014 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400014)) as Proto51400014;
		SendNotification ("rShowLuckyShop", msg);
	}

	private void rBuyLuckyShopItem (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto51400015 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400015)) as Proto51400015;
		SendNotification ("rBuyLuckyShopItem", msg);
	}
}
