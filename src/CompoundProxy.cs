/*
 * Sends compound-shop requests over the "default" connection and turns server replies into facade
 * notifications. The constructor subscribes to reply IDs 51401601 and 51401602. A reply whose
 * error code is not SUCCESS is dropped without any notification.
 */
using System;
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

public class CompoundProxy:Proxy
{
	public static string NAME = "CompoundProxy";
	IConnection con;
	public CompoundProxy ():base(NAME)
	{
		con=ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51401601",rGetCompoundInfo);
		MsgUtil.addEventListener("51401602",rCompoundItem);
	}

	public void sGetCompoundInfo(int type)
	{
		Proto11401601 data = new Proto11401601();
		data.shop_type = type;
		con.sendMsg<Proto11401601>(data);
	}
	private void rGetCompoundInfo(object bc)
	{
		if (((ByteCode)bc ).getErrorCode ()==ErrorCode.SUCCESS) {
						Proto51401601 data = MsgUtil.unSerialize(((ByteCode)bc).getBody (),typeof(Proto51401601)) as Proto51401601;
			AppFacade.getInstance ().SendNotification ("rGetCompoundInfo", data);
				}
	}

	public void sCompoundItem(object data)
	{
		Proto11401602 send = new Proto11401602();
		// Expects a Hashtable with keys type, id, amount and payType. A missing key converts to 0,
		// and a body that is not a Hashtable leaves ht null and throws.
		Hashtable ht = data as Hashtable;
		send.shop_type = Convert.ToInt32(ht["type"]);
		send.item_id = Convert.ToInt32(ht["id"]);
		send.buy_amount = Convert.ToInt32(ht["amount"]);
		send.pay_type = Convert.ToInt32(ht["payType"]);
		con.sendMsg<Proto11401602>(send);
	}
	private void rCompoundItem(object bc)
	{
		if (((ByteCode)bc ).getErrorCode ()==ErrorCode.SUCCESS) {
						Proto51401602 data = MsgUtil.unSerialize(((ByteCode)bc).getBody (),typeof(Proto51401602)) as Proto51401602;
			// Repacks the reply under the same type and id keys the request used.
			Hashtable ht = new Hashtable();
			ht["type"]=data.shop_type;
			ht["id"]=data.item_id;
			AppFacade.getInstance ().SendNotification ("rCompoundItem", ht);
				}
	}
}
