/*
 * Sends top war requests over the "default" connection and turns the server's replies and pushes
 * into panel updates, notifications or alerts. The constructor registers one handler per reply or
 * push code. Each handler checks the error code and unserializes the body; a reply that is not
 * SUCCESS is dropped with no message. Ranking replies are repacked into a Hashtable and broadcast
 * as "rGetTopWarRank". Floor pushes go straight to TopWarPanel.instance when it exists.
 */
using System.Collections;
using System.Collections.Generic;

using Proto;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;
using AssemblyCSharp;

public class TopWarProxy : Proxy {
	public static string NAME = "TopWarProxy";
	private IConnection con;
	public TopWarProxy()
        : base(NAME)
    {
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("50401301", rEnterTopWar);
		MsgUtil.addEventListener ("50401302", rGetTopWarInfo);
		MsgUtil.addEventListener ("50401303", rGetTopWarRank);
		MsgUtil.addEventListener ("80401302", ReadGoNextFloor);
		MsgUtil.addEventListener ("80401303", BackLastFloor);
    }

	/// <summary>
	/// 进入绝巅之战
	/// </summary>
	public void sEnterTopWar(){
		BaseCmd cmd = new BaseCmd(10401301);
		con.sendMsg<BaseCmd> (cmd);
	}
	private void rEnterTopWar(object bc){
		
	}

	/// <summary>
	/// 获取绝巅之战信息
	/// </summary>
	public void sGetTopWarInfo(){
		BaseCmd cmd = new BaseCmd(10401302);
		con.sendMsg<BaseCmd> (cmd);
	}
	private void rGetTopWarInfo(object bc){
		ByteCode byteCode = bc as ByteCode;
		if (byteCode.getErrorCode () == ErrorCode.SUCCESS) {
			Proto50401302 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto50401302)) as Proto50401302;
			if(TopWarPanel.instance != null) TopWarPanel.instance.SetData(data);
		}
	}

	/// <summary>
	/// 获取排行榜数据
	/// </summary>
	public void sGetTopWarRank(int is_fresh){
		Proto10401303 cmd = new Proto10401303();
		cmd.is_fresh = is_fresh;
		// The inverse of is_fresh is stored before sending so that TopWarRankWindow.setDatas knows
		// how to apply the reply: is_fresh 1 gives 0 (replace the list) and is_fresh 0 gives 1
		// (append a page). It is a single static, so each request overwrites the value the
		// previous one set.
		TopWarRankWindow.isAddNewData = is_fresh ^ 1;
		con.sendMsg<Proto10401303> (cmd);
	}
	private void rGetTopWarRank(object bc){
		ByteCode byteCode = bc as ByteCode;
		if (byteCode.getErrorCode () == ErrorCode.SUCCESS) {
			Proto50401303 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto50401303)) as Proto50401303;
			// The keys "myRank" and "list" are the ones TopWarRankWindow.setDatas reads. Each
			// entry is copied into a new ProtoPeakWarRank and stored in a List<object>.
			Hashtable hashtable = new Hashtable();
			hashtable["myRank"] = data.my_rank;

			List<object> rankList = new List<object>();
			int rankCount = data.peak_war_list.Count;
			for(int i = 0; i < rankCount; i++){
				ProtoPeakWarRank ppw = new ProtoPeakWarRank();
				ppw.rank = data.peak_war_list[i].rank;
				ppw.role_id = data.peak_war_list[i].role_id;
				ppw.role_name = data.peak_war_list[i].role_name;
				ppw.kill_amount = data.peak_war_list[i].kill_amount;
				ppw.floor = data.peak_war_list[i].floor;
				ppw.exploit = data.peak_war_list[i].exploit;
				rankList.Add(ppw);
			}
			hashtable["list"] = rankList;
			AppFacade.getInstance().SendNotification("rGetTopWarRank",hashtable);
		}
	}

	/// <summary>
	/// 离开绝巅神殿
	/// </summary>
	public void sExitTopWar(){
		BaseCmd cmd = new BaseCmd(10401304);
		con.sendMsg<BaseCmd> (cmd);
	}

	/// <summary>
	/// 下一层倒计时推送
	/// </summary>
	private void ReadGoNextFloor(object bc){
		ByteCode byteCode = bc as ByteCode;
		if (byteCode.getErrorCode () == ErrorCode.SUCCESS) {
			Proto80401302 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto80401302)) as Proto80401302;
			// If the panel is not open, the countdown value is discarded.
			if(TopWarPanel.instance != null) TopWarPanel.instance.GoNextFloorTip(data.left_sec);
		}
	}
	/// <summary>
	/// 只返回上一层推送
	/// </summary>
	private void BackLastFloor(object bc){
		ByteCode byteCode = bc as ByteCode;
		if (byteCode.getErrorCode () == ErrorCode.SUCCESS) {
			Proto80401303 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto80401303)) as Proto80401303;
			// Fills localized text 107262 with the floor number from the push and shows it through
			// OperateAlert.
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(107262),data.floor));
		}
	}
}
