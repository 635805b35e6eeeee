/*
 * Sends treasure requests to the server and turns its replies into notifications or the chest
 * window. The constructor takes the "default" connection and registers one handler per reply code.
 * Each s method sends one command. Each r or a handler drops replies whose error code is not
 * SUCCESS, deserializes the body, then either forwards it under a notification name or opens
 * ChestOpenWindow with the drawn items.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class TreasureProxy : Proxy {

    private IConnection con;

	public TreasureProxy() : base(NAME) {
		this.con = ConnectionManager.getConnection("default");

		MsgUtil.addEventListener((51400902).ToString(), rTreasureItemPanelInfo);
		MsgUtil.addEventListener((51400903).ToString(), rDrawOnce);
		MsgUtil.addEventListener((51400904).ToString(), rDrawTenTimes);
		MsgUtil.addEventListener((51400905).ToString(), rDrawFiftyTimes);
		MsgUtil.addEventListener((51400908).ToString(), rTreasureRecord);

		MsgUtil.addEventListener((81400901).ToString(), aTreasureRecord);
		MsgUtil.addEventListener((81400902).ToString(), aFreeDrawLeftTime);
	}

	internal void sOpenTreasure(){
		BaseCmd cmd = new BaseCmd (11400906);
		this.con.sendMsg (cmd);
	}

	internal void sCloseTreasure(){
		BaseCmd cmd = new BaseCmd (11400907);
		this.con.sendMsg (cmd);
	}

	internal void sTreasurePanelInfo() {
		BaseCmd cmd = new BaseCmd(11400902);
		this.con.sendMsg(cmd);
	}

	internal void sFreeDraw() {
		BaseCmd cmd = new BaseCmd(11400913);
		this.con.sendMsg(cmd);
	}

	internal void sDrawOnce() {
		BaseCmd cmd = new BaseCmd(11400903);
		this.con.sendMsg(cmd);
	}

	internal void sDrawTenTimes() {
		BaseCmd cmd = new BaseCmd(11400904);
		this.con.sendMsg(cmd);
	}

	internal void sDrawFiftyTimes() {
		BaseCmd cmd = new BaseCmd(11400905);
		this.con.sendMsg(cmd);
	}

	internal void sTreasureRecord() {
		BaseCmd cmd = new BaseCmd(11400908);
		this.con.sendMsg(cmd);
	}

    /// <summary>
    /// Both table entries must be boxed ints, as the casts unbox them; a body that is not a
    /// Hashtable leaves table null. easyTakeOut is set before the request goes out.
    /// </summary>
    internal void sTakeOutTreasureStock(object body) {
        Hashtable table = body as Hashtable;
        Proto11400910 cmd = new Proto11400910();
        cmd.opt = (int)table["opt"];
        cmd.item_index = (int)table["item_index"];
		TreasureUtil.easyTakeOut = true;
		this.con.sendMsg<Proto11400910>(cmd);
	}

	internal void sTreasureStockInfo() {
		BaseCmd cmd = new BaseCmd(11400909);
		con.sendMsg(cmd);
	}

	private void rTreasureItemPanelInfo(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto51400902 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto51400902)) as Proto51400902;
		SendNotification("rTreasurePanelInfo", item);
	}

	private void rDrawOnce(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) {
			return;
		}
		Proto51400903 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto51400903)) as Proto51400903;
        // Each draw handler passes its own number to the window: 1 here, 2 for ten draws and 3 for
        // fifty.
        ChestOpenWindow.getInstance().showWindow(item.item_list, 1);
	}

	private void rDrawTenTimes(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			return;

		Proto51400904 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto51400904)) as Proto51400904;
        ChestOpenWindow.getInstance().showWindow(item.item_list, 2);
	}

	private void rDrawFiftyTimes(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			return;

		Proto51400903 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto51400903)) as Proto51400903;
        ChestOpenWindow.getInstance().showWindow(item.item_list, 3);
	}

	private void rTreasureRecord(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto51400908 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto51400908)) as Proto51400908;

		// This handler and aTreasureRecord send under the same name, so listeners handle both
		// record lists alike.
		SendNotification("rTreasureRecord", item.record_list);
	}

	private void aTreasureRecord(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto81400901 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto81400901)) as Proto81400901;
		SendNotification("rTreasureRecord", item.record_list);
	}
	private void aFreeDrawLeftTime(object evt) {
		if ((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto81400902 item = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto81400902)) as Proto81400902;
		SendNotification("aFreeDrawLeftTime", item.left_time);
	}

	/// <summary>
	/// Key under which the facade stores this proxy; TreasureCommand retrieves it by this name.
	/// </summary>
	public static string NAME = "TreasureProxy";
}
