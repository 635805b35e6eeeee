/*
 * Builds the server request for socketing, unsocketing or replacing a gem from a Hashtable sent by
 * the window, and sends it on the "default" connection. The constructor registers rInlayEquip for
 * the "51400617" reply. A successful reply with result 0 notifies "rInlayEquip" with the equipment
 * id. An error code notifies with 0, and a nonzero result sends nothing.
 */
using UnityEngine;
using System.Collections;
using System;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class  InlayProxy:Proxy{	
	public static  string NAME="InlayProxy";
	IConnection con;

	public  InlayProxy():base(NAME){
		con =ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400617",rInlayEquip);
	}

	public void sInlayEquip(object body){
        Proto11400617 msg=new Proto11400617();
		// Keys left out of the table become 0 here, because Convert.ToInt32 turns a null object
		// into 0. For example, an add request with no "src_bind" sends src_bind_status 0.
		Hashtable ht=body as Hashtable;
        msg.operate=Convert.ToInt32(ht["operate"]);
		msg.jewel_src_id=Convert.ToInt32(ht["jewel_src_id"]);
		msg.src_bind_status=Convert.ToInt32(ht["src_bind"]);
		msg.jewel_des_id=Convert.ToInt32(ht["jewel_des_id"]);
		msg.des_bind_status=Convert.ToInt32(ht["des_bind"]);
		msg.equip_id=Convert.ToInt32(ht["id"]);
		msg.equip_type=Convert.ToInt32(ht["type"]);
		msg.equip_index=Convert.ToInt32(ht["index"]);
		msg.is_special_hole=Convert.ToInt32(ht["isSpecial"]);
        con.sendMsg<Proto11400617>(msg);
	}

	private void rInlayEquip(object evt){
		if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS){
            Proto51400617 msg=MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51400617)) as Proto51400617;
			if(msg.result==0){
				AppFacade.getInstance().SendNotification("rInlayEquip",msg.equip_id);
			}
		}else{
			AppFacade.getInstance().SendNotification("rInlayEquip",0);
		}
	}
}
