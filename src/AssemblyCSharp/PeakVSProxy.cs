/*
 * Wraps the peak-duel feature's server traffic for the PureMVC layer. Public methods build a
 * request, either a bare BaseCmd or a typed Proto1010xxxx message, and send it on the "default"
 * connection. Replies arrive through the MsgUtil listeners registered in the constructor. Each
 * reply handler checks the ByteCode error code, unserializes the body, and then either republishes
 * it as an "rPeak..." notification or issues another request to refresh state. The 80101xxx
 * messages, which have no send method here, instead write to the shared PeakVSData, update open
 * panels directly, or open modules through "menuOpen".
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using Proto;

namespace AssemblyCSharp
{
	public class PeakVSProxy : Proxy
	{
		/// <summary>
		/// Registration key for this proxy, passed to the PureMVC base constructor.
		/// </summary>
		public static string NAME = "PeakVSProxy";
		
		/// <summary>
		/// Connection fetched once in the constructor and shared by every send method below.
		/// </summary>
		private IConnection con;
	
		public PeakVSProxy():base(NAME)
		{
			con = ConnectionManager.getConnection ("default");
			// Each 5010xxxx reply code pairs with the 1010xxxx request that ends in the same
			// digits: enroll sends 10101515 and its reply lands here in onEnroll.
			MsgUtil.addEventListener ("50101515", onEnroll);	//巅峰对决-报名
			MsgUtil.addEventListener("50101501",onMyTeamInfo);	//我的战队信息
			MsgUtil.addEventListener("50101502",onCreateTeam);	//创建战队
			MsgUtil.addEventListener("50101513",onDissolutionTeam);	//解散战队
			MsgUtil.addEventListener("50101514",onExitTeam);	//退出战队
			MsgUtil.addEventListener("50101503",onGetTeamList);	//获取战队列表
			MsgUtil.addEventListener("50101509",onGetDivision);	//分组信息
			MsgUtil.addEventListener("50101505",onGetRequestList);	//获取请求列表
			MsgUtil.addEventListener("50101506",onResponseJoinTeam);	//响应加入战队
			MsgUtil.addEventListener("50101504",onJoinTeam);	//加入战队
			MsgUtil.addEventListener("50101510",onGetTeamInfo);	//战队信息
			MsgUtil.addEventListener("50101508",onKickedTeamer);	//踢除队员
			MsgUtil.addEventListener("50101507",onAssignmentTeamer);	//转让队长
			MsgUtil.addEventListener("50101511",onInvite);	//邀请
			MsgUtil.addEventListener("50101516",onGetSchemeList);	//获取赛程表
			MsgUtil.addEventListener("50101517",onBid);	//下注
			MsgUtil.addEventListener("50101518",onMyBidInfo);	//我的下注信息
			MsgUtil.addEventListener("50101519",onCombatResultList);	//对战结果列表
			MsgUtil.addEventListener("50101520",onMyRecord);	//我的战绩信息
			MsgUtil.addEventListener("50101521",onWorthRank);	//身价排行
			MsgUtil.addEventListener("50101522",onBidList);	//竞猜列表

			// The 80101xxx codes have no send method in this class, and none of their handlers
			// checks the ByteCode error code before reading the body.
			MsgUtil.addEventListener("80101501",onRequestPromp);	//请求加入您的战队提示
			MsgUtil.addEventListener("80101502",onMemberHeadInfo);	//战队成员头像信息

			MsgUtil.addEventListener("80101503",onCombatResult);	//对局结果通知
			MsgUtil.addEventListener("80101504",onCombatResultLose);	//战斗失败
			MsgUtil.addEventListener("80101505",onCombatResultWin);	//战斗结束
			MsgUtil.addEventListener("80101506",onEliminateUpdate);	//淘汰赛进程刷新
			MsgUtil.addEventListener("80101507",onPromotUpdate);	//晋级赛进程更新
			MsgUtil.addEventListener("80101508",onPairSuccess);	//匹配成功广播
			MsgUtil.addEventListener("80101509",onTeamUpdate);	//战队信息变更通知

		}

		/// <summary>
		/// On success, team info is re-requested so that onMyTeamInfo republishes the new state; a
		/// failed enrolment shows nothing here.
		/// </summary>
		void onEnroll(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				getMyTeamInfo();
				OperateAlert.getInstance().show("报名成功");
			}
		}

		void onMyTeamInfo(object data)
		{
			if((data as ByteCode).getErrorCode() != ErrorCode.SUCCESS)return;
			// The whole Proto50101501 is published as rPeakMyTeamInfo, which is the path every
			// getMyTeamInfo refresh below ends in.
			Proto50101501 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101501)) as Proto50101501;
			SendNotification("rPeakMyTeamInfo",body);
		}

		void onCreateTeam(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				getMyTeamInfo();
				// After a successful creation the team info is refreshed and the create-team
				// module is sent through menuOpen with ACTION_AUTO.
				SendNotification("menuOpen", new ModuleParam("peakVsCreateTeam",0,ModuleParam.ACTION_AUTO));
				OperateAlert.getInstance().show("战队创建成功");
			}
		}

		/// <summary>
		/// Dissolve, exit, leader transfer and kick all react the same way: on success they only
		/// re-request team info and rely on onMyTeamInfo to publish the change.
		/// </summary>
		void onDissolutionTeam(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
				getMyTeamInfo();
		}

		void onExitTeam(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
				getMyTeamInfo();
		}
		/// <summary>
		/// A successful answer to a join request re-fetches the pending request list, not the team,
		/// and that reply is published by onGetRequestList.
		/// </summary>
		void onResponseJoinTeam(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
				getRequestList();
		}

		void onAssignmentTeamer(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
				getMyTeamInfo();
		}

		void onKickedTeamer(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
				getMyTeamInfo();
		}
		void onGetTeamInfo(object data)
		{
			if((data as ByteCode).getErrorCode() != ErrorCode.SUCCESS)return;
			Proto50101510 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101510)) as Proto50101510;
			SendNotification("rPeakTeamInfo",body);
		}
		/// <summary>
		/// rPeakJoinTeam is sent without a body, and no team info is re-requested after an
		/// application.
		/// </summary>
		void onJoinTeam(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				OperateAlert.getInstance().show("申请成功，请等待对方确认");
				SendNotification("rPeakJoinTeam");
			}
		}
		void onInvite(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				OperateAlert.getInstance().show("邀请已发送");
			}

		}
		void onResponseInvite(object data)
		{
			if((data as ByteCode).getErrorCode() != ErrorCode.SUCCESS)
			{
			}
		}
		/// <summary>
		/// Runs without an error-code check: any change notice refreshes team info and sends the
		/// join-team module through menuOpen with -1, where other handlers pass 0.
		/// </summary>
		void onTeamUpdate(object data)
		{
				getMyTeamInfo();
				SendNotification("menuOpen", new ModuleParam("peakVsJoinTeam",-1,ModuleParam.ACTION_AUTO));
		}
		void onGetTeamList(object data)
		{
			if((data as ByteCode).getErrorCode() != ErrorCode.SUCCESS)return;
			Proto50101503 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101503)) as Proto50101503;
			// Only team_list is forwarded, not the whole Proto50101503.
			SendNotification("rPeakTeamList",body.team_list);
		}
		void onGetDivision(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101509 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101509)) as Proto50101509;
				SendNotification("rPeakDivisionInfo",body);
			}
		}
		void onGetRequestList(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101505 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101505)) as Proto50101505;
				SendNotification("rPeakRequestList",body);
			}
		}
		/// <summary>
		/// After a bet the bid module is sent with ACTION_AUTO, a confirmation is shown, and the
		/// schedule is re-fetched, with that reply arriving in onGetSchemeList.
		/// </summary>
		void onBid(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				SendNotification("menuOpen", new ModuleParam("peakVsBid",0,ModuleParam.ACTION_AUTO));
				OperateAlert.getInstance().show("下注成功");
				getSchemeList();
			}
		}
		void onMyBidInfo(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101518 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101518)) as Proto50101518;
				// Only bet_list is forwarded to listeners.
				SendNotification("rPeakMyBidInfo",body.bet_list);
			}
		}
		void onMyRecord(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101520 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101520)) as Proto50101520;
				SendNotification("rPeakMyRecord",body);
			}
		}
		void onWorthRank(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101521 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101521)) as Proto50101521;
				// Only ranker_list is forwarded to listeners.
				SendNotification("rPeakWorthRank",body.ranker_list);
			}
		}
		void onBidList (object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101522 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101522)) as Proto50101522;
				// Only the copper field is forwarded; PeakVsBidMediator casts this body to
				// List<int> for setBidList.
				SendNotification("rPeakBidList",body.copper);
			}
		}

		void onMemberHeadInfo(object data)
		{
			// The topbar is created on first use at MainPanel.topMiddle with offset (0,-45), and
			// PeakVsTopbar.instance is then read directly, so creating the topbar must set that
			// static before setData runs.
			Proto80101502 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto80101502)) as Proto80101502;
			if(PeakVsTopbar.instance == null)
				UICreate.create<PeakVsTopbar>(MainPanel.topMiddle,0,-45,0);
			PeakVsTopbar.instance.setData(body);
		}

		void onCombatResult(object data)
		{
			Proto80101503 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto80101503)) as Proto80101503;
			// The result is stored in PeakVSData.combatResultData before the result module is
			// opened with ACTION_OPEN.
			PeakVSData.combatResultData = body;
			SendNotification("menuOpen", new ModuleParam("peakVsResult",0,ModuleParam.ACTION_OPEN));
		}
		void onCombatResultList(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101519 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101519)) as Proto50101519;
				SendNotification("rPeakCombatResult",body);
			}
		}
		void onGetSchemeList(object data)
		{
			if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50101516 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto50101516)) as Proto50101516;
				
				SendNotification("rPeakVsSchemeList",body);
			}
		}
		void onCombatResultLose(object data)
		{
			// No body is read: result becomes 2 on a loss notice and 1 on a win notice, and
			// whichever arrives last wins.
			PeakVSData.result = 2;
		}
		void onCombatResultWin(object data)
		{
			PeakVSData.result = 1;
		}
		void onEliminateUpdate(object data)
		{
			Proto80101506 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto80101506)) as Proto80101506;
			// Updates are dropped when the eliminate panel is not open; nothing is kept for later.
			if(PeakVsEliminatePanel.instance != null)
				PeakVsEliminatePanel.instance.setData(body);
		}
		void onPromotUpdate(object data)
		{
			Proto80101507 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto80101507)) as Proto80101507;
			// Same rule as the eliminate update: no open promotion panel means the data is
			// discarded.
			if(PeakVsPromotPanel.instance != null)
				PeakVsPromotPanel.instance.setData(body);
		}
		void onPairSuccess(object data)
		{
			// All popups are closed first; the pairing is then stored in PeakVSData.pairData,
			// which PeakVsCombatWindow reads when it builds and clears on destroy.
			PopupUtil.closeAllWin();
			Proto80101508 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto80101508)) as Proto80101508;
			PeakVSData.pairData = body;
			SendNotification("menuOpen", new ModuleParam("peakVsCombatInfo",0,ModuleParam.ACTION_AUTO));

		}
		//请求加入提示
		void onRequestPromp(object data)
		{
			Proto80101501 body =  MsgUtil.unSerialize((data as ByteCode).getBody(),typeof(Proto80101501)) as Proto80101501;
			Hashtable info = new Hashtable();
			// A Hashtable with type 2 is queued in TeamUtil.iconList, then a team icon carrying
			// the request body is shown with isRemove false, sent through the AppFacade singleton.
			info["type"] = 2;
			TeamUtil.iconList.Add(info);
			
			IconVo iconVo = new IconVo();
			iconVo.type = IconPanel.ICON_TEAM;
			iconVo.data = body;
			iconVo.isRemove = false;
			AppFacade.getInstance().SendNotification("sShowIcon",iconVo);
		}

		//发送请求
		public void enter()
		{
			// Sends a bare command with no payload; its code uses a 1040 prefix, unlike the 1010
			// prefix of every other request here.
			BaseCmd msg = new BaseCmd (10401701);
			con.sendMsg<BaseCmd> (msg);

		}
		/**
		 * 报名
		 */
		public void enroll()
		{
			BaseCmd msg = new BaseCmd (10101515);
			con.sendMsg<BaseCmd> (msg);
		}
		public void getBidList(int turns)
		{
			Proto10101522 msg = new Proto10101522();
			msg.promot_turns = turns;
			// Turn numbers above 100 are split: 103 sends promot_turns 3 with type 1, while 50 or
			// exactly 100 sends the value unchanged and leaves type unset.
			if(turns > 100)
			{
				msg.promot_turns = turns %100;
				msg.type = 1;
			}
			con.sendMsg<Proto10101522> (msg);
		}
		public void bid(int turns,long teamId,int copper)
		{
			Proto10101517 msg = new Proto10101517();
			msg.promot_turns = turns;
			msg.bet_team_id = teamId;
			// copper is the stake amount; the reply is handled by onBid, which re-fetches the
			// schedule.
			msg.copper = copper;
			con.sendMsg<Proto10101517> (msg);
		}
		/**
		 * 我的下注信息
		 */
		public void getMyBidInfo()
		{
			BaseCmd msg = new BaseCmd (10101518);
			con.sendMsg<BaseCmd> (msg);
		}
		/**
		*我的战绩信息
		*/
		public void getMyRecord()
		{
			BaseCmd msg = new BaseCmd (10101520);
			con.sendMsg<BaseCmd> (msg);
		}
		/**
		 * 我的战队信息
		 */
		public void getMyTeamInfo()
		{
			BaseCmd msg = new BaseCmd (10101501);
			con.sendMsg<BaseCmd> (msg);
		}
		/**
		 * 获取赛程表
		 */
		public void getSchemeList()
		{
			BaseCmd msg = new BaseCmd (10101516);
			con.sendMsg<BaseCmd> (msg);
		}
		/**
		 * 请求对战信息
		 */
		public void getCombatResultList(int turns,long teamId,long teamId2)
		{
			// A match is identified by its turn and both team ids; the reply is published by
			// onCombatResultList as rPeakCombatResult.
			Proto10101519 msg = new Proto10101519();
			msg.promot_turns = turns;
			msg.left_team_id = teamId;
			msg.right_team_id = teamId2;
			con.sendMsg<Proto10101519> (msg);
		}
		/**
		 * 创建战队
		 */
		public void createTeam(int iconId,string name)
		{
			Proto10101502 msg = new Proto10101502();
			// The sent index is one lower than the caller's icon id, so iconId 1 sends team_icon
			// 0.
			msg.team_icon = iconId-1;
			msg.team_name = name;
			con.sendMsg<Proto10101502> (msg);
		}
		/**
		 * 解散战队
		 */
		public void dissolutionTeam()
		{
			BaseCmd msg = new BaseCmd (10101513);
			con.sendMsg<BaseCmd> (msg);
		}
		/**
		 * 退出战队
		 */
		public void exitTeam()
		{
			BaseCmd msg = new BaseCmd (10101514);
			con.sendMsg<BaseCmd> (msg);
		}
		/**
		 * 申请加入战队
		 */
		public void joinTeam(long team_id)
		{
			Proto10101504 msg = new Proto10101504();
			msg.team_id = team_id;
			con.sendMsg<Proto10101504> (msg);
		}
		/**
		 * 响应申请加入请求
		 */
		public void responseJoinTeam(long apply_id,int reply)
		{
			Proto10101506 msg = new Proto10101506();
			msg.apply_id = apply_id;
			// reply is passed through unchanged; the answer arrives at onResponseJoinTeam, which
			// re-fetches the request list.
			msg.reply = reply;
			con.sendMsg<Proto10101506> (msg);
		}
		/**
		 * 转让队长
		 */
		public void assignmentTeamer(long target_id)
		{
			Proto10101507 msg = new Proto10101507();
			msg.target_id = target_id;
			con.sendMsg<Proto10101507> (msg);
		}
		/**
		 * 踢除队员
		 */
		public void kickedTeamer(long teamer_id)
		{
			Proto10101508 msg = new Proto10101508();
			msg.teamer_id = teamer_id;
			con.sendMsg<Proto10101508> (msg);
		}
		/**
		 * 获取战队信息
		 */
		public void getTeamInfo(long team_id)
		{
			Proto10101510 msg = new Proto10101510();
			msg.team_id = team_id;
			con.sendMsg<Proto10101510> (msg);
		}
		/**
		 * 邀请
		 */
		public void invite(string role_name)
		{
			Proto10101511 msg = new Proto10101511();
			msg.role_name = role_name;
			con.sendMsg<Proto10101511> (msg);
		}
		/**
		 * 回应邀请
		 */
		public void responseInvite(long team_id,int type)
		{
			Proto10101512 msg = new Proto10101512();
			msg.team_id = team_id;
			// The caller's type is sent as reply_type as is.
			msg.reply_type = type;
			con.sendMsg<Proto10101512> (msg);
		}
		/*
		 *获取身价排行
		 */
		public void getWorthRank(int type)
		{
			Proto10101521 msg = new Proto10101521();
			msg.data_type = type;
			con.sendMsg<Proto10101521> (msg);
		}
		/**
		 * 获取战队列表
		 */
		public void getTeamList(int type,int full)
		{
			Proto10101503 msg = new Proto10101503();
			msg.data_type = type;
			// full is sent as show_no_full; the returned team_list is published by onGetTeamList.
			msg.show_no_full = full;
			con.sendMsg<Proto10101503> (msg);
		}
		/**
		 * 获取巅峰对决-所有分组信息
		 */
		public void getDivision(int type)
		{
			Proto10101509 msg = new Proto10101509();
			// Only data_type is set; the reply is published whole by onGetDivision as
			// rPeakDivisionInfo.
			msg.data_type = type;

			con.sendMsg<Proto10101509> (msg);
		}
		/**
		 * 获取请求列表
		 */
		public void getRequestList()
		{
			// Also re-sent by onResponseJoinTeam after each answered request.
			BaseCmd msg = new BaseCmd (10101505);

			con.sendMsg<BaseCmd> (msg);
		}
	}
}
