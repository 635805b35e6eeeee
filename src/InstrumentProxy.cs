/*
 * Sends instrument requests over the "default" connection and turns the server's replies into
 * PureMVC notifications. The constructor binds four reply codes to the r-methods, and each
 * s-method builds one request from a Hashtable body. rInstrumentInfo rebuilds the shared
 * InstrumentUtil.InstrumentData list as five slot hashtables, then uses InstrumentUtil.jump to
 * decide which panel to open. A wear reply with open_panel 1 resets jump to 0 and requests the
 * info again, which brings the main panel back with fresh data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class InstrumentProxy : Proxy
{
	public static string NAME = "InstrumentProxy";

	
	private IConnection con;
	public InstrumentProxy() : base(NAME)
	{
		// Every send in this class goes through this one connection, which is fetched once here.
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener ("51403801", rInstrumentInfo);
		MsgUtil.addEventListener ("51403802", rInstrumentSmelt);
		MsgUtil.addEventListener ("51403803", rInstrumentSeal);
		MsgUtil.addEventListener ("51403804", rInstrumentWear);
	}
	internal  void  sInstrumentInfo ()
	{  	
		BaseCmd cmd = new BaseCmd (11403801);
		con.sendMsg(cmd);
	}
	#region 神戒
	internal  void  selectUpgradeGodRingWay (object body)
	{  
		// The body must be a Hashtable with boxed int "id" and "select"; a missing key makes the
		// unboxing cast throw NullReferenceException, and another numeric type throws
		// InvalidCastException.
		Hashtable bd = body as Hashtable;
		Proto11403302 cmd = new Proto11403302 ();
		cmd.ring_id =(int)bd ["id"];
		cmd.select =(int)bd ["select"];
		con.sendMsg(cmd);
	}
	#endregion
	#region 炼化
	internal  void  sInstrumentSmelt (object body)
	{  
		Hashtable bd = body as Hashtable;
		Proto11403802 cmd = new Proto11403802 ();
		List<ProtoItem> items = new List<ProtoItem> ();
		// The "list" value must be a List<object> of InstrumentVO, and each id must be a numeric
		// string, or int.Parse throws FormatException.
		List<object> list = bd["list"] as List<object>;
		for (int i=0; i<list.Count; i++) 
		{
			ProtoItem item = new ProtoItem();
			InstrumentVO instrumentVO=list[i] as InstrumentVO;
			item.id = int.Parse(instrumentVO.id);
			item.index =instrumentVO.index;
			items.Add(item);
		}
		cmd.type =(int)bd ["type"];
		cmd.item_list = items;
		con.sendMsg(cmd);
	}
	#endregion
	#region 封魂
	internal  void  sInstrumentSeal (object body)
	{  
		Hashtable bd = body as Hashtable;
		Proto11403803 cmd = new Proto11403803 ();
		cmd.type =(int)bd ["type"];
		cmd.auto_buy =(int)bd ["auto_buy"];
		con.sendMsg(cmd);
	}
	#endregion
	#region 穿戴
	internal  void  sInstrumentWear (object body)
	{  

		Hashtable bd = body as Hashtable;
		Proto11403804 cmd = new Proto11403804 ();
		// Convert.ToInt32 accepts any convertible id, for example the string "12", while
		// pack_index must already be a boxed int.
		cmd.id =Convert.ToInt32(bd ["id"]);
		cmd.pack_index = (int)bd["pack_index"];
		con.sendMsg(cmd);
	}
	#endregion
	internal  void  showNewInstrument (object evt)
	{  

		Hashtable body = evt as Hashtable;
		string id = body ["id"].ToString ();
		int index = Convert.ToInt32 (body ["index"]);
		int bing = Convert.ToInt32 (body ["bing"]);//0使用 1装备

		// Opens the NewBieEquip window for the given id and index with a localized text.
		NewBieEquip.getInstance ().showWindow ("", id, index, LanUtil.getValue (112029),null,true,false,false); 

	}
	private void rInstrumentInfo(object evt)
	{
		// A failed reply is dropped, so InstrumentData keeps its old contents and no panel opens.
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS)return;

		Proto51403801 proto= MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51403801)) as Proto51403801;
		// The shared list is emptied before it is refilled; without this, each reply would append
		// five more slots.
		InstrumentUtil.InstrumentData.Clear ();
		List<object> InstrumentList = InstrumentUtil.InstrumentData;
		// Holds the types 1–5 not yet claimed by server entries, and placeholder slots take the
		// lowest remaining one. For example, if the server returns types 3 and 1, slots 0 and 1
		// use them, leaving {2,4,5}, so slots 2, 3 and 4 get types 2, 4 and 5.
		List<int> indexList = new List<int>{ 1, 2, 3, 4, 5 };
		int max = proto.all_info.Count;
		for(int i=0;i<5;i++)
		{
			Hashtable hash = new Hashtable();
			ProtoMagicAppliancesInfo info = new ProtoMagicAppliancesInfo();
			hash ["index"] = i;
			if (i < max) 
			{
				info = proto.all_info [i];
				hash["active"] = true;
				// Smelt tip flags are at 1076–1080 and seal tip flags at 1081–1085, one per type.
				// Type 2 reads 1077 and 1082, and any nonzero value shows the tip.
				hash["showSmeltTip"] = TipsIconVo.tipsStatue[1076 + info.type -1]==0?false:true;
				hash["showSealTip"] = TipsIconVo.tipsStatue[1081 + info.type - 1]==0?false:true;
				indexList.Remove(info.type);
			}
			else
			{
				// Slots the server did not send become inactive placeholders with zero progress,
				// quality 1 and no tips.
				info.type = indexList[0];
				List<int> additionals = new List<int>();
				hash["active"] = false;
				hash["showSmeltTip"] = false;
				hash["showSealTip"] = false;
				info.additionals = additionals;
				info.smelting_lvl = 0;
				info.smelting_process = 0;
				info.seal_soul_lvl = 0;
				info.seal_soul_process = 0;
				info.quality = 1;
				indexList.Remove(info.type);
			}
			hash["info"] = info;
			InstrumentList.Add(hash);
		}

		// Value 0 closes the pack, opens the main artifact panel (left open when it is already) and
		// pushes the list; 1 and 2 open the refine or seal panel directly and push nothing.
		if(InstrumentUtil.jump==0)
		{
			SendNotification("menuOpen", new ModuleParam ("pack", 0, ModuleParam.ACTION_CLOSE));
			SendNotification("menuOpen", new ModuleParam ("MagicAppliances", 0, ModuleParam.ACTION_OPEN));
			SendNotification("rInstrumentInfo",InstrumentList);
		}
		else if(InstrumentUtil.jump == 1)
		{
			SendNotification("menuOpen", new ModuleParam ("InstrumentSmelt"));
		}
		else if(InstrumentUtil.jump == 2)
		{
			SendNotification("menuOpen", new ModuleParam ("InstrumentSeal"));
		}
	}

	private void rInstrumentSmelt(object evt)
	{
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS)return;

		Proto51403802 proto= MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51403802)) as Proto51403802;
		// The decoded reply is forwarded unchanged, and the seal reply below is handled by
		// InstrumentSealMediator.
		SendNotification("rInstrumentSmelt",proto);
	}

	private void rInstrumentSeal(object evt)
	{
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS)return;

		Proto51403803 proto= MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51403803)) as Proto51403803;
		SendNotification("rInstrumentSeal",proto);
	}

	private void rInstrumentWear(object evt)
	{
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS)return;

		Proto51403804 proto= MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto51403804)) as Proto51403804;

		if (proto.open_panel == 1) 
		{
			// Jump is reset to 0 before the info request, so that its reply closes the pack and
			// reopens the main panel.
			InstrumentUtil.jump = 0;
			AppFacade.getInstance().SendNotification("sInstrumentInfo");
		}
	}
	private void aShowNewInstrument(object evt)
	{
		if(((ByteCode)evt).getErrorCode()!=ErrorCode.SUCCESS)
		{

		}
	}
}
