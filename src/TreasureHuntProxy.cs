/*
 * Connects the treasure-hunt feature to the server over the "default" connection. The constructor
 * subscribes handlers to response ids. The s-methods send requests whose ids share their last
 * digits with the matching response, so 11403502 is answered by 51403502. Each handler ignores a
 * response whose error code is not SUCCESS, deserializes the body into its proto type, and either
 * opens a window or forwards the result as a PureMVC notification. A successful shop purchase
 * triggers a fresh shop request, so the shop view refreshes through rBraveShop.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class TreasureHuntProxy:Proxy {
	private IConnection con;

	public static string NAME = "TreasureHuntProxy";  //代理的常量

	public TreasureHuntProxy():base(NAME) {
		con = ConnectionManager.getConnection("default");
		
		MsgUtil.addEventListener("51403501",rOpenTreasureHunt);
		MsgUtil.addEventListener("51403502",rDrawHuntOnce);
		MsgUtil.addEventListener("51403503",rDrawHuntTen);
        MsgUtil.addEventListener("51403504", rDrawHuntFifty);
        MsgUtil.addEventListener("51403505", rTreasureHuntRecord);        
        MsgUtil.addEventListener("51403508", rBraveShop);
        MsgUtil.addEventListener("51403509", rBraveItem);     

        // A second record source; its handler forwards to the same rTreasureHuntRecord
        // notification as 51403505.
        MsgUtil.addEventListener("81400903", aTreasureHuntRecord);
	}

	internal void sOpenTreasureHunt() {
		BaseCmd cmd = new BaseCmd(11403501);
		con.sendMsg<BaseCmd>(cmd);
	}

	internal void sDrawHuntOnce() {
		BaseCmd cmd = new BaseCmd(11403502);
		con.sendMsg<BaseCmd>(cmd);
	}

	internal void sDrawHuntTen() {
		BaseCmd cmd = new BaseCmd(11403503);
		con.sendMsg<BaseCmd>(cmd);
	}

	internal void sDrawHuntFifty() {
		BaseCmd cmd = new BaseCmd(11403504);
		con.sendMsg<BaseCmd>(cmd);
	}

	internal void sTreasureHuntStockInfo() {
		BaseCmd cmd = new BaseCmd(11403505);
		con.sendMsg<BaseCmd>(cmd);
	}

	/// <summary>
	/// body must be a Hashtable whose opt and item_index values are boxed ints, otherwise the casts
	/// throw; easyTakeOut is set before the request goes out.
	/// </summary>
	internal void sTakeOutTreasureHunt(object body) {
		Hashtable data = body as Hashtable;
		Proto.Proto11403506 cmd = new Proto.Proto11403506();
		cmd.opt = (int)data["opt"];
		cmd.item_index = (int)data["item_index"];
		TreasureHuntUtil.easyTakeOut = true;
		con.sendMsg<Proto.Proto11403506>(cmd);
	}

	internal void sCloseTreasureHunt() {
		BaseCmd cmd = new BaseCmd(11403507);
		con.sendMsg<BaseCmd>(cmd);
	}

    public void sOpenBraveShop() {
        BaseCmd cmd = new BaseCmd(11403508);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sBuyTreasureHuntItem(object data) {
        Hashtable d = data as Hashtable;
        Proto.Proto11403509 p = new Proto.Proto11403509();
        // item_id arrives as a string and is parsed, while buy_amount must already be a boxed int.
        p.item_id = int.Parse(d["item_id"] as string);
        p.amount = (int)d["buy_amount"];
        con.sendMsg<Proto.Proto11403509>(p);
    }

	private void rOpenTreasureHunt(object evt) {
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS) return;
		Proto51403501 msg = (Proto51403501)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403501));
		// The open response is cached in TreasureHuntUtil.msg before the module is opened and
		// listeners are notified.
		TreasureHuntUtil.msg = msg;

		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TreasureHunt", 0, ModuleParam.ACTION_OPEN, null));	  
		SendNotification("rOpenTreasureHunt", msg);
	}
	
	private void rDrawHuntOnce(object evt) {
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS) return;
		Proto51403502 msg = (Proto51403502)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403502));
		// The last argument tells the chest window which draw produced the items: 1 for one draw,
		// 2 for ten, 3 for fifty.
		HuntChestOpenWindow.getInstance().showWindow(msg.item_list,1);
	}
	
	private void rDrawHuntTen(object evt) {
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS) return;
		Proto51403503 msg = (Proto51403503)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403503));

		HuntChestOpenWindow.getInstance().showWindow(msg.item_list,2);
	}
	
	private void rDrawHuntFifty(object evt) {
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS) return;
		Proto51403504 msg = (Proto51403504)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403504));

		HuntChestOpenWindow.getInstance().showWindow(msg.item_list,3);
	}
	
	private void rTreasureHuntRecord(object evt) {
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS) return;
		Proto51403505 msg = (Proto51403505)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403505));

		SendNotification("rTreasureHuntRecord", msg.record_list);
	}

    public void rBraveShop(object evt) {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
            Proto51403508 p = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto51403508)) as Proto51403508;
            SendNotification("rBraveShop", p);
        }
    }

    public void rBraveItem(object evt) { // 请求最新数据
        // The purchase response body is not read; success only triggers sOpenBraveShop, whose
        // reply arrives in rBraveShop.
        if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS) {
            sOpenBraveShop(); // 重新请求
        }
    }

    private void aTreasureHuntRecord(object evt) { 
        if (((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS) return;
		Proto81400903 msg = (Proto81400903)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400903));

		SendNotification("rTreasureHuntRecord", msg.record_list);
    }

}
