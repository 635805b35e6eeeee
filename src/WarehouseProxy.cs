/*
 * Sends warehouse requests over the default connection and handles the replies. The s-methods
 * build either a bare command or a proto carrying a cell index. The r-methods are registered as
 * message listeners in the constructor, and each checks its reply's error code before acting. Only
 * the info and sort replies are passed on as notifications to the rest of the app.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class WarehouseProxy :Proxy{
	public static new string NAME = "WarehouseProxy";
	private IConnection con;
	public WarehouseProxy():base(NAME) {
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51402901",new MsgUtil.funcDelegate(rWarehouseInfo)); 
		MsgUtil.addEventListener("51402902",new MsgUtil.funcDelegate(rPutInWarehouse)); 
		MsgUtil.addEventListener("51402903",new MsgUtil.funcDelegate(rSortWarehouse)); 

		MsgUtil.addEventListener("51402905",new MsgUtil.funcDelegate(rEnableWarehouse)); 
		MsgUtil.addEventListener("51402906",new MsgUtil.funcDelegate(rTakeOutWarehouse)); 
	}
	

	public void sWarehouseInfo() {
		BaseCmd bc = new BaseCmd (11402901);
		con.sendMsg(bc);
	}


	public void sPutInWarehouse(object body) {
		Proto11402902 msg = new Proto11402902();
		// body must be a boxed int; any other type makes the unbox throw InvalidCastException.
		msg.index = (int)body;
		con.sendMsg(msg);
	}

	public void sSortWarehouse(object body) {
		BaseCmd bc = new BaseCmd (11402903);
		con.sendMsg(bc);
	}


	public void sEnableWarehouse(object body) {
		Proto11402905 msg = new Proto11402905();
		msg.index = (int)body;
		con.sendMsg(msg);
	}

	public void sTakeOutWarehouse(object body) {
		Proto11402906 msg = new Proto11402906();
		msg.index = (int)body;
		con.sendMsg(msg);
	}
	
	
	public void rWarehouseInfo (object evt) {
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto51402901 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51402901)) as Proto51402901;
		// Listeners of "rWarehouseInfo" get the decoded reply as the notification body; a failed
		// reply sends nothing.
		SendNotification("rWarehouseInfo",msg);
	}

	void rPutInWarehouse(object evt){
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS){
		}
	}

	void rSortWarehouse(object evt){
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
			return;
		SendNotification("rSortWarehouse");
	}

	void rEnableWarehouse(object evt){
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto51402905 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51402905)) as Proto51402905;
		// The alert text is template 110470, filled with vip_type minus 99 and a second string
		// chosen by whether vip_type equals 102.
		OperateAlert.getInstance().show(LanUtil.getValue(string.Format(LanUtil.getValue(110470),msg.vip_type-99,msg.vip_type == 102?LanUtil.getValue(110471):LanUtil.getValue(110472))));
	}

	void rTakeOutWarehouse(object evt){
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS){
		}
	}
	
}
