/*
 * Links the ring module and the server over the "default" connection. The internal s* methods pack
 * Hashtable notification bodies into protocol messages and send them, and the constructor
 * registers private handlers for the numbered server messages. Each handler returns silently
 * unless the error code is SUCCESS. It then deserializes the body and either rebroadcasts it as a
 * notification, updates shared state, or opens UI directly. The id from a new-ring message is kept
 * in ringId so that the later gotoGodRing callback can select that ring.
 */
using System;
using System.Collections;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using UnityEngine;
/// <summary>
/// 神兵Proxy
/// </summary>
public class GodRingProxy:Proxy
{
	public static string NAME="GodRingProxy";
	private bool hasShow=false;
	private IConnection con;
	/// <summary>
	/// 当前获得神兵id
	/// </summary>
	private int ringId;
	public GodRingProxy():base(NAME)
	{
		// Listeners are registered once, here, keyed by the message number as a string; reply
		// numbers share their trailing digits with request numbers, as with 11403303 and 51403303.
		con=ConnectionManager.getConnection("default");
		//神兵信息
		MsgUtil.addEventListener(51403301+"",rGodRingInfo);
		//神兵信息升级
		MsgUtil.addEventListener(51403303+"",rUpgradeGodRing);
		//穿戴神兵
		MsgUtil.addEventListener(51403304+"",rWearGodRing);
		//神兵转生提示
		MsgUtil.addEventListener(81400110+"",aShowCastingMoreTips);
		//玩家突破的时候 提示
		MsgUtil.addEventListener(81400112+"",aShowRebirth);
		//神兵获得提示
		MsgUtil.addEventListener(81400113+"",aShowNewGodRing);
	}
	
	#region  C->S
	
	internal void sGodRingInfo()
	{
		BaseCmd cmd=new BaseCmd(11403301);
        con.sendMsg<BaseCmd>(cmd);
	}
	/// <summary>
	/// 神戒选择升级方式
	/// </summary>
	/// <param name="body">Body.</param>
	internal void selectUpgradeGodRingWay(object body)
	{
		Hashtable data = body as Hashtable;
		Proto11403302 proto = new Proto11403302();
		// The body must hold boxed ints under id and select; a missing key gives null, and the
		// unboxing cast then throws.
		proto.ring_id = (int)data ["id"];
		proto.select = (int)data ["select"];
		con.sendMsg<Proto11403302>(proto);
	}
	/// <summary>
	/// send the request to  upgrade the godring.
	/// </summary>
	/// <param name="body">Body.</param>
	internal void sUpgradeGodRing(object body)
	{
		Hashtable data =  body as Hashtable;
		Proto11403303 proto = new Proto11403303();
		// Needs id, select and auto as boxed ints; any other type or a missing key makes the cast
		// throw.
		proto.ring_id = (int)data ["id"];
		proto.select_type = (int)data ["select"];
		proto.auto_buy = (int)data ["auto"];//是否自动购买神戒精华材料
		con.sendMsg<Proto11403303>(proto);
	}
	
	internal void sWearGodRing(object body)
	{
		Hashtable data=body as Hashtable;
		Proto11403304 proto=new Proto11403304();
		// Convert.ToInt32 accepts any convertible id, such as a string or a long, while index must
		// already be a boxed int.
		proto.ring_id =  Convert.ToInt32(data["id"]);
		proto.pack_index=(int)data["index"];
		con.sendMsg<Proto11403304>(proto);
	}
	
	#endregion
	
	#region S->C
	private void rGodRingInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) { return; }
		Proto51403301 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403301)) as Proto51403301;
        // The server's ring id list replaces GodRingUtil.godRingIdList before the rGodRingInfo
        // notification goes out.
        GodRingUtil.godRingIdList = proto.ring_id;
        SendNotification("rGodRingInfo",proto);
	}
	/// <summary>
	/// 神戒升级
	/// </summary>
	/// <param name="evt">Evt.</param>
	private void rUpgradeGodRing(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) { return; }
		Proto51403303 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403303)) as Proto51403303;
		SendNotification("rUpgradeGodRing",proto);
	}


	private void rWearGodRing(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) { return; }
		// A successful wear passes no data onward; it only reopens the GodRing module.
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("GodRing",0,ModuleParam.ACTION_OPEN));
	}
	
	private void aShowCastingMoreTips(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) { return; }
		Proto81400110 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400110)) as Proto81400110;
		SendNotification("aShowCastingMoreTips",proto);
	}
	/// <summary>
	/// 玩家升级转生
	/// </summary>
	/// <param name="evt">Evt.</param>
	private void aShowRebirth(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) { return; }
		Proto81400112 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400112)) as Proto81400112;
		
		// The rebirth effect plays only if the id resolves to a UserPlayer; otherwise the message
		// is dropped.
		UserPlayer target = ThingUtil.getThingById(proto.target_id) as UserPlayer;
		if( target != null )target.showRebirth();
	}
	/// <summary>
	/// 神戒获得
	/// </summary>
	/// <param name="evt">Evt.</param>
	private void aShowNewGodRing(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) { return; }
		Proto81400113 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400113)) as Proto81400113;
		ringId = proto.ring_id;
		// An item_bind of 2 picks the "穿戴" label and a different set of window flags, while any
		// other value uses "立刻穿戴"; both buttons call gotoGodRing.
		if( proto.item_bind == 2) NewBieEquip.getInstance().showWindow("",proto.ring_id+"","穿戴",gotoGodRing,false,true,false);
		else NewBieEquip.getInstance().showWindow("",proto.ring_id+"","立刻穿戴",gotoGodRing,true,false,false);
	}

	/// <summary>
	/// 跳转到神戒
	/// </summary>
	private void gotoGodRing()
	{
		// Opens the module, then sets GodRingWindow.selectId from the stored ringId before asking
		// the server for fresh ring info.
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("GodRing",0,ModuleParam.ACTION_OPEN));
		GodRingWindow.selectId = ringId;
		AppFacade.getInstance().SendNotification("sGodRingInfo");
	}
	#endregion

}
