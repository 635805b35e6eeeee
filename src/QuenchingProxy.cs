/*
 * Sends a Proto11400618 built from a Hashtable's color, level and item list on the "default"
 * connection, and handles the "51400618" reply registered in the constructor. On success it
 * notifies "rQuenchingItem" with a Hashtable holding the item id and, when extras are present, a
 * "superInfo" list of wash groups. Failed replies send nothing.
 */
using UnityEngine;
using System;
using System.Collections;
using Proto;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class  QuenchingProxy:Proxy{	
	public static  string NAME="QuenchingProxy";
	IConnection con;
	
	public  QuenchingProxy():base(NAME){
		con =ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400618",rQuenchingItem);
	}
	
	public void sQuenchingItem(object obj){
        Proto11400618 msg=new Proto11400618();
		Hashtable ht=obj as Hashtable;  
        msg.color=Convert.ToInt32(ht["color"]);
		msg.level=Convert.ToInt32(ht["level"]);
		// "list" must hold a List<ProtoPackageItem>. Any other type becomes null through the as
		// cast.
		msg.item_list=ht["list"] as List<ProtoPackageItem>;
        con.sendMsg<Proto11400618>(msg);
	}
	
	private void rQuenchingItem(object bc){
		
		if(((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS){
            Proto51400618 msg=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51400618)) as Proto51400618;
			Hashtable data=new Hashtable();
			data["id"]=msg.item_id;
			if(msg.extras_attr!=null)
			{
				List<EquipWashGroupVO> list=new List<EquipWashGroupVO>();
				for(int i=0;i<msg.extras_attr.equip_polish_info.Count;i++){
					EquipWashGroupVO vo=new EquipWashGroupVO();
					vo.attribute_type=msg.extras_attr.equip_polish_info[i].attr_type;
					vo.color=msg.extras_attr.equip_polish_info[i].color;
					vo.currPro=msg.extras_attr.equip_polish_info[i].cur_value;
					vo.index=msg.extras_attr.equip_polish_info[i].lock_index;
					// The minimum and maximum for each attribute come from the two-element config
					// list at "13.ex_proper_data.<attr_type>". When that entry is missing, they
					// keep their default values.
					List<object> minObj = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data."+vo.attribute_type) as List<object>;
					if(minObj!=null){
						vo.minPro=Convert.ToInt32(minObj[0]);
						vo.maxPro=Convert.ToInt32(minObj[1]);
					}
					list.Add(vo);
				}
				data["superInfo"]=list;
			}
			AppFacade.getInstance().SendNotification("rQuenchingItem",data);
		}
	}
}
