/*
 * Sends sworn-feature requests to the server and handles its replies and pushes. Each handler,
 * keyed by message code in the constructor, returns early on a non-success error code, decodes its
 * body if it has one, and then either forwards the body as a notification for SwornMediator or
 * updates the shared state in SwornUtil. isSworned is set from the sworn-id push and cleared when
 * a leave request succeeds.
 */
using System;
using Proto;
using PureMVC.Patterns;
using AssemblyCSharp;
using UnityEngine;
using ProtoBuf;
using System.Collections;
public class SwornProxy:Proxy
{
	public static string NAME = "SwornProxy";
	private IConnection con;
	public SwornProxy():base(NAME)
	{
		// Every request goes through the default connection, which is captured once here.
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50101702",rOpenSwornPanel);
		MsgUtil.addEventListener("50101703",rChangeOath);
		MsgUtil.addEventListener("50101705",rPartCompany);
		MsgUtil.addEventListener("50101707",rOpenSwornMissionPanel);
		MsgUtil.addEventListener("80100104",aSwornID);
		MsgUtil.addEventListener("80100105",aSwornIsRejected);
		MsgUtil.addEventListener("80100106",aPopSwornConfirmPanel);
		MsgUtil.addEventListener("80100107",aMissionComplete);
		MsgUtil.addEventListener("80100108",aPartCompany);
 	}
	internal void sSworn(bool agree)
	{
		Proto10101701 cm = new Proto10101701();
		// will is the inverse of agree: true sends 0 and false sends 1.
		cm.will = agree?0:1;
		con.sendMsg<Proto10101701>(cm);
	}
	internal void sOpenSwornPanel()
	{
		BaseCmd cm = new BaseCmd(10101702);
		con.sendMsg<BaseCmd>(cm);
	}
	internal void sChangeOath(string oath)
	{
		Proto10101703 cm = new Proto10101703();
		cm.new_promise = oath;
		con.sendMsg<Proto10101703>(cm);
	}
	internal void sGiveWine(object data)
	{
		// Expects a Hashtable with id and count entries, converted to a long role id and an int
		// amount.
		Hashtable info = data as Hashtable;
		Proto11402303 cm = new Proto11402303();
		cm.role_id = Convert.ToInt64(info["id"]);
		cm.amount = Convert.ToInt32(info["count"]);
		con.sendMsg<Proto11402303>(cm);
	}
	internal void sPartCompany()
	{
		BaseCmd cm = new BaseCmd(10101705);
		con.sendMsg<BaseCmd>(cm);
	}
	internal void sEasyFormTeam()
	{
		BaseCmd cm = new BaseCmd(10101706);
		con.sendMsg<BaseCmd>(cm);
	}
	internal void sOpenSwornMissionPanel()
	{
		BaseCmd cm = new BaseCmd(10101707);
		con.sendMsg<BaseCmd>(cm);
	}
	internal void sDrawSwornMissionAward(int index)
	{
		Proto10101708 cm = new Proto10101708();
		cm.index = index;
		con.sendMsg<Proto10101708>(cm);
	}
	private void rOpenSwornPanel(System.Object evt)
	{
		// A failed reply is dropped without notice, so the panel keeps its previous data.
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto50101702 buff = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto50101702)) as Proto50101702;
		AppFacade.getInstance().SendNotification("rOpenSwornPanel",buff);
	}
	private void rChangeOath(System.Object evt){
		// Only the error check runs here, and nothing further happens on success.
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
	}
	private void rPartCompany(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		SwornUtil.isSworned = false;
	}
	private void rOpenSwornMissionPanel(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto50101707 buff = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto50101707)) as Proto50101707;
		AppFacade.getInstance().SendNotification("rOpenSwornMissionPanel",buff);
	}
	private void aSwornID(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto80100104 data = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto80100104)) as Proto80100104;
		// Any nonzero brother_id marks the player as sworn, and zero clears the flag.
		SwornUtil.isSworned = data.brother_id!=0;
	}
	private void aSwornIsRejected(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto80100105 data = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto80100105)) as Proto80100105;
		OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110703),data.role_name));
	}
	private void aPopSwornConfirmPanel(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		PopupUtil.closeAllWin();
		DramaPopup.play("10010");
		// The confirm panel is created only when no instance exists, so repeated pushes leave a
		// single panel.
		if(SwornConfirmPanel.instance==null) UICreate.create<SwornConfirmPanel>(DataUtils.getMainUIGo);
	}
	private void aMissionComplete(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto80100107 data = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto80100107)) as Proto80100107;
		HookControl.Instance.Stop();
		// openIndex 1 makes the reopened window select the mission tab.
		SwornUtil.openIndex = 1;
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Sworn",0,ModuleParam.ACTION_OPEN));
	}
	private void aPartCompany(System.Object evt){
		if((evt as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto80100108 data = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto80100108)) as Proto80100108;
		OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110740),data.leaver_name));
		// If the player is still sworn with at least three members, the panel is requested again;
		// otherwise the module closes.
		if(SwornUtil.isSworned&&SwornUtil.memberCount>=3)AppFacade.getInstance().SendNotification("sOpenSwornPanel");
		else AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Sworn",0,ModuleParam.ACTION_CLOSE));
	}
}
