/*
 * Sends wing and wing-illusion requests over the "default" connection and handles the replies
 * through listeners that the constructor registers by message id. Replies are deserialized into
 * Proto types, stored in static WingVO or wingIllusionWindow state, and sent on as facade
 * notifications for the mediator and windows. sLvlUpWing saves the requested level so rLvlUpWing
 * can tell when a wing has just been gained.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WingProxy:Proxy{
	
	public static string NAME = "WingProxy";
	
	AssemblyCSharp.IConnection con;
	/// <summary>
	/// Written by sLvlUpWing and read by rLvlUpWing, so it holds only the most recent level-up
	/// request.
	/// </summary>
	int level;
	
	public WingProxy():base(NAME){
		con = ConnectionManager.getConnection("default");
		
		MsgUtil.addEventListener("51401901",rGetWingInfo);
		MsgUtil.addEventListener("51401902",rLvlUpWing);
		MsgUtil.addEventListener("51401903",rChangeWing);
		MsgUtil.addEventListener("80401304",firstEquipWing);
		
		MsgUtil.addEventListener("51401904",rWingIllusionInfo);
		MsgUtil.addEventListener("51401905",rSelectWingIllusion);
		MsgUtil.addEventListener("80401306",rRefreshWingIllusionData);
		MsgUtil.addEventListener("81400607",rGetWingPro);
		MsgUtil.addEventListener("80400606",rOpenWingIllusionWindow);
	}
	
	public void sGetWingInfo(){
		BaseCmd send = new BaseCmd(11401901);
		con.sendMsg(send);
	}
	
	private void rGetWingInfo(System.Object evt){
		ByteCode bc = (ByteCode)evt;
		// R_GetWingInfo is sent on success and on failure alike, so the window refreshes either
		// way; after a failure WingVO keeps its earlier values.
		if (bc.getErrorCode()==ErrorCode.SUCCESS)
		{
			Proto51401901 pb = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51401901)) as Proto51401901;
			
			WingVO.currentWingId = pb.curr_wing_id;
			WingVO.wingSkillId = pb.wing_skill;
			WingVO.wingSkillLvl = pb.wing_skill_level;
			
			int count = pb.wing_list.Count;
			// The list is replaced, not appended to, so it always mirrors the last successful
			// reply.
			WingVO.wingInfoList = new List<WingInfo>();
			for (int i = 0; i < count; i++)
			{
				WingInfo w = new WingInfo();
				w.wingId = pb.wing_list[i].wing_id;
				w.wingLvl = pb.wing_list[i].wing_level;
				w.wingProcess = pb.wing_list[i].wing_process;
				WingVO.wingInfoList.Add(w);
			}

			AppFacade.getInstance().SendNotification("R_GetWingInfo");
		}else
			AppFacade.getInstance().SendNotification("R_GetWingInfo");
	}

	public void sLvlUpWing(object obj){
		Proto11401902 pb = new Proto11401902();
		// Expects keys "id", "autoBuy" and "wingLevel", each holding a boxed int. A missing key
		// gives null, and the cast then throws.
		Hashtable t = obj as Hashtable;
		pb.wing_id = (int)t["id"];
		pb.auto_buy = (int)t["autoBuy"];
		level = (int)t["wingLevel"];

		con.sendMsg(pb);
	}
	
	private void rLvlUpWing(System.Object evt){
		ByteCode bc = (ByteCode)evt;
		if (bc.getErrorCode()==ErrorCode.SUCCESS)
		{
			Proto51401902 pb = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51401902)) as Proto51401902;
			
			WingInfo info = new WingInfo();
			WingVO.lastLvl = level;
			info.wingId = pb.wing_id;
			info.wingLvl = pb.wing_level;
			info.wingProcess = pb.wing_process;

			// Going from a sent level of 0 to a reply level of 1 means the wing is newly gained,
			// so only then is it appended to wingInfoList.
			if (WingVO.lastLvl == 0 && pb.wing_level == 1)
				WingVO.wingInfoList.Add(info);

			AppFacade.getInstance().SendNotification("R_LvlUpWing",info);
		}
	}

	public void sChangeWing(int id){
		Proto11401903 pb = new Proto11401903();
		pb.wing_id = id;
		con.sendMsg(pb);
	} 
	private void rChangeWing(System.Object evt){
		ByteCode bc = (ByteCode)evt;
		if (bc.getErrorCode()==ErrorCode.SUCCESS)
		{

		}
	}
	//首次获得翅膀
	private void firstEquipWing(System.Object evt){
		ByteCode be=(ByteCode)evt;
		if(be.getErrorCode()==ErrorCode.SUCCESS){
			Proto80401304 pb=MsgUtil.unSerialize(be.getBody(),typeof(Proto80401304)) as Proto80401304;
			GlobalVar.fullscreenEffect  = new FirstEquipWingEffect (UrlManager.ModelPath("wingAnimationGRP","effects/newbie"),140,pb.wing_id);
		}
	}
	
	/// <summary>
	/// 翅膀幻化信息。
	/// </summary>
	internal void sGetWingIllusionInfo ()
	{
		BaseCmd send = new BaseCmd(11401904);
		con.sendMsg(send);
	}
	/// <summary>
	/// 选择翅膀幻化。
	/// </summary>
	internal void sSelectWingIllusion (int p)
	{
		Proto11401905 send = new Proto11401905();
		send.id = p;
		con.sendMsg(send);
	}
	/// <summary>
	/// 解除翅膀幻化。
	/// </summary>
	internal void sRelieveWingIllusion ()
	{
		BaseCmd send = new BaseCmd(11401906);
		con.sendMsg(send);
	}
	/// <summary>
	/// 翅膀幻化信息返回。
	/// </summary>
	private void rWingIllusionInfo (System.Object bc)
	{
		ByteCode b = (ByteCode)bc;
		if(b.getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto51401904 pb = MsgUtil.unSerialize(b.getBody(), typeof(Proto51401904)) as Proto51401904;
		// When the illusion window is not open, the illusion and wing modules are opened instead
		// of sending the data.
		if(wingIllusionWindow.instance == null)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingIllusion",0,ModuleParam.ACTION_AUTO));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingWindow",-1,ModuleParam.ACTION_AUTO));
		}else
			AppFacade.getInstance().SendNotification("rGetWingIllusion", pb);
	}
	/// <summary>
	/// 选择或解除往所幻化返回。
	/// </summary>
	private void rSelectWingIllusion (System.Object bc)
	{
		ByteCode b = (ByteCode)bc;
		if(b.getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto51401905 pb = MsgUtil.unSerialize(b.getBody(), typeof(Proto51401905)) as Proto51401905;
		AppFacade.getInstance().SendNotification("rSelectWingIllusion", pb.id);
	}
	/// <summary>
	/// 刷新幻化信息。
	/// </summary>
	private void rRefreshWingIllusionData (System.Object bc)
	{
		ByteCode b = (ByteCode)bc;
		if(b.getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto80401306 pb = MsgUtil.unSerialize(b.getBody(), typeof(Proto80401306)) as Proto80401306;
		AppFacade.getInstance().SendNotification("refreshWingIllusiondata", pb);
	}
	
	public void rGetWingPro(System.Object bc)
	{
		ByteCode b = (ByteCode)bc;
		if(b.getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto81400607 p = MsgUtil.unSerialize(b.getBody(), typeof(Proto81400607)) as Proto81400607;
			// The map is cleared first so stale properties drop out; if an obj_id repeats, the
			// later value wins.
			wingIllusionWindow.wingPro.Clear();
			
			Proto.ProtoPairObj prot;
			for(int i = 0, m = p.prop_map.Count; i < m; i++)
			{
				prot = p.prop_map[i];
				wingIllusionWindow.wingPro[prot.obj_id] = prot.obj_value;
			}
		}
	}
	/// <summary>
	/// 打开循环幻化界面
	/// </summary>
	private void rOpenWingIllusionWindow (System.Object bc)
	{
		ByteCode b = (ByteCode)bc;
		if(b.getErrorCode() != ErrorCode.SUCCESS)
			return;
		Proto80103201 pb = MsgUtil.unSerialize(b.getBody(), typeof(Proto80103201)) as Proto80103201;
		// Opens the illusion module and closes the pack module.
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingIllusion",0,ModuleParam.ACTION_OPEN));
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack",0,ModuleParam.ACTION_CLOSE));
	}
}
