/*
 * Sends friend-system requests over the "default" connection and handles the matching server
 * replies. The replies are turned into FriendVO objects, stored in PlayerData and passed to the UI
 * through facade notifications. Each s-method builds one protocol message. Each r-method is
 * registered in the constructor against a message code and does nothing unless the reply's error
 * code is SUCCESS. Deletions share static state with FriendUtil: sDel records the type and ids
 * that rDelFromFriend later acts on. Foe teleport is a chain (sGoToFoe, rGetTransmitInfo,
 * sTransmitFoe, sGetFoesPos, rGetFoesPos), with FoeId and cost carried between the steps.
 */
using System;
using PureMVC.Patterns;
using Proto;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
namespace AssemblyCSharp
{
	internal class FriendProxy:Proxy
	{
		public static string NAME = "FriendProxy";
		private IConnection con;
		/// <summary>
		/// Target of the current foe teleport. It is set by sGoToFoe, read by sGetFoesPos and reset
		/// to 0 once rGetFoesPos sends the confirm.
		/// </summary>
		private long FoeId;

		/// <summary>
		/// Gold quoted by the last teleport query reply. It is compared with bound gold in
		/// sTransmitFoe and cleared to 0 after the position request goes out.
		/// </summary>
		private int cost;

		public FriendProxy () : base(NAME)
		{
			con = ConnectionManager.getConnection ("default");
			MsgUtil.addEventListener ("50100150", new MsgUtil.funcDelegate (rFriendInfo));
			MsgUtil.addEventListener ("50100151", new MsgUtil.funcDelegate (rAddToList));
			MsgUtil.addEventListener ("50100152", new MsgUtil.funcDelegate (rDelFromFriend));
			MsgUtil.addEventListener ("50100153", new MsgUtil.funcDelegate (rFindFriendInfo));
			MsgUtil.addEventListener ("50100154", new MsgUtil.funcDelegate (rFriendPushInfo));
			MsgUtil.addEventListener ("80100101", new MsgUtil.funcDelegate (rOtherAddMeTips));
			MsgUtil.addEventListener ("50100155", new MsgUtil.funcDelegate (rLookAtFriendInfo));
			MsgUtil.addEventListener ("50401305", new MsgUtil.funcDelegate (rGetTransmitInfo));
			MsgUtil.addEventListener ("50100157", new MsgUtil.funcDelegate (rGetFoesPos));
			MsgUtil.addEventListener ("50100163", new MsgUtil.funcDelegate (rGetPower));
		}
	
		/// <summary>
		/// Publishes the looked-up player as a FriendVO. When FriendUtil.reqFriendInfoToAddFriend
		/// is set by rAddToList, it also adds that player to the friend list; a null name skips the
		/// add.
		/// </summary>
		private void rLookAtFriendInfo (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100155 vo = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100155)) as Proto50100155;
				FriendVO item=CopyItemToVo(vo.friend_info);
				AppFacade.getInstance().SendNotification("rLookFriendInfo",item);

				if(FriendUtil.reqFriendInfoToAddFriend && item.name != null)
				{
					FriendUtil.addFriendByVo(item);
				}
			}
			return;
		}

		public void sLookAtFriendInfo (long roleId)
		{
			var viewCmd = new Proto10100155 ();
			viewCmd.role_id = roleId;
			con.sendMsg<Proto10100155> (viewCmd);
		}

		/// <summary>
		/// sGoodFriendInfo, sNearInfo, sBlackInfo and sFoesInfo send the same list request and
		/// differ only in friend_type, which rFriendInfo uses to route the reply.
		/// </summary>
		public void sGoodFriendInfo ()
		{
			var info = new Proto10100150 ();
			info.friend_type = FriendUtil.TYPE_GOODFRIEND;
			con.sendMsg<Proto10100150> (info);
		}

		internal void sNearInfo ()
		{
			var info = new Proto10100150 ();
			info.friend_type = FriendUtil.TYPE_NEAR;
			con.sendMsg<Proto10100150> (info);
		}

		public void sBlackInfo ()
		{
			var info = new Proto10100150 ();
			info.friend_type = FriendUtil.TYPE_BLACK;
			con.sendMsg<Proto10100150> (info);
		}

        internal void sFoesInfo()
        {
			var info = new Proto10100150();
			info.friend_type = FriendUtil.TYPE_FOES;
			con.sendMsg<Proto10100150>(info);
        }

		public void sFriendPushInfo ()
		{
			var baseCmd = new BaseCmd(10100154);
			con.sendMsg<BaseCmd> (baseCmd);
		}

		public void sDelFriend (object result)
		{
			sDel (result, FriendUtil.TYPE_GOODFRIEND);
		}

		public void sDelBlack (object result)
		{
			sDel (result, FriendUtil.TYPE_BLACK);
		}

		/// <summary>
		/// Only roleId[0] is sent, so the list must hold at least one id or the index throws.
		/// </summary>
		public void sReplyRequest(List<long> roleId)
		{
			Proto10100408 replyCmd = new Proto10100408();
			replyCmd.role_id.Add(roleId[0]);
			replyCmd.oper_type = (int)FriendType.agree;
			con.sendMsg<Proto10100408>(replyCmd);
		}

		public void sInvite(long roleId)
		{
			Proto10100405 inviteCmd = new Proto10100405();
			inviteCmd.role_id = roleId;
			con.sendMsg(inviteCmd);
		}

		/// <summary>
		/// Stores the type in FriendUtil.delType and the ids in delFriendList or delBlacklist
		/// before sending, because rDelFromFriend reads those statics to choose which local list to
		/// trim. A second delete sent before the reply overwrites them. If result is not a
		/// List&lt;long&gt;, the message still goes out with no ids.
		/// </summary>
		private void sDel (object result, int type)
		{
			FriendUtil.delType = type;
			var delCmd = new Proto10100152 ();
			List<long> roleIdList = result as List<long>;
			if (roleIdList != null) {
				if(type == FriendUtil.TYPE_GOODFRIEND)
					FriendUtil.delFriendList = roleIdList;

				if(type == FriendUtil.TYPE_BLACK)
					FriendUtil.delBlacklist = roleIdList;

				int len = roleIdList.Count;
				for (int i = 0; i < len; i++) {
					delCmd.role_id.Add (roleIdList [i]);
				}
			}
			delCmd.src_friend_type = type;
			con.sendMsg<Proto10100152> (delCmd);
		}

		/// <summary>
		/// result must be a Hashtable with a List&lt;long&gt; under "list" and a boxed int under
		/// "type". For good-friend adds, existing friends and the player's own id are skipped with
		/// an alert. For example, ids [5, own, 9] with 5 already a friend send only [9]. Nothing is
		/// sent if every id is skipped.
		/// </summary>
		public void sAddFriendToList (object result)
		{
			Hashtable hash = result as Hashtable;
			List<long> roleIdList = hash["list"] as List<long>;
			int type = (int)hash["type"];
			var add = new Proto10100151 ();
			long roleId;
			int max = roleIdList.Count;
			for (int i=0; i < max; i++) {
				roleId = roleIdList [i];
				if(type == FriendUtil.TYPE_GOODFRIEND && FriendUtil.isFriend(roleId))
				{
					OperateAlert.getInstance().show(LanUtil.getValue(107499));//107499  已经存在该玩家好友列表
					continue;
				}
				else if(type == FriendUtil.TYPE_GOODFRIEND && roleId == PlayerData.getInstance().data.roleId)
				{
					OperateAlert.getInstance().show(LanUtil.getValue(107500));//107500  不能添加自己为好友
					continue;
				}
				add.role_id.Add(roleId);
			}
			add.friend_type = type;
			if(add.role_id.Count > 0)
				con.sendMsg<Proto10100151> (add);
		}

		public void sFindFriend (string name)
		{
			var findInfo = new Proto10100153 ();
			findInfo.name = name;
			con.sendMsg<Proto10100153> (findInfo);
		}

//#####################################################################################
//#####################################################################################
//Reply
//#####################################################################################
//#####################################################################################

		private void rFriendInfo (object bc)
		{
			// Entries with role_id 0 or an empty name are dropped. The result replaces the stored
			// list for its type, and the FriendList holder is created on first use. Any type other
			// than good friend, near or foes is stored as the blacklist.
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100150 vo = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100150)) as Proto50100150;
				int type = vo.friend_type;
				List<ProtoFriendInfo> getFriendList = vo.friend_list;
				List<object> list = new List<object> ();
				int len = getFriendList.Count;
				for (int i = 0; i < len; i++) {
					if(getFriendList[i].role_id == 0 || string.IsNullOrEmpty(getFriendList[i].name)) continue;
					list.Add(CopyItemToVo (getFriendList [i]));
				}
				if (PlayerData.getInstance ().data.friendList == null) {
					PlayerData.getInstance ().data.friendList = new FriendList();
				}
				if (type == FriendUtil.TYPE_GOODFRIEND) {
					PlayerData.getInstance ().data.friendList.friendList = list;
					AppFacade.getInstance ().SendNotification ("rGoodFriendInfo");
				}
				else if(type == FriendUtil.TYPE_NEAR){
					PlayerData.getInstance ().data.friendList.nearList = list;
					AppFacade.getInstance ().SendNotification ("rNearInfo");
				}
                else if (type == FriendUtil.TYPE_FOES) {
                    PlayerData.getInstance().data.friendList.foesList = list;
                    AppFacade.getInstance().SendNotification("rFoesInfo");
                }
				else {
					PlayerData.getInstance ().data.friendList.blackList = list;
					AppFacade.getInstance ().SendNotification ("rBlackInfo");
				}
			}
			return;
		}

		/// <summary>
		/// Unlike rFriendInfo, this converts every entry without filtering and passes the list in
		/// the notification instead of storing it.
		/// </summary>
		private void rFriendPushInfo (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100154 vo = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100154)) as Proto50100154;
				List<ProtoFriendInfo> pushFriendList = vo.friend_list;
				List<object> list = new List<object> ();
				int len = pushFriendList.Count;
				for (int i = 0; i < len; i++) {
					list.Add(CopyItemToVo (pushFriendList [i]));
				}
				AppFacade.getInstance ().SendNotification ("rFriendPushInfo", list);
			}

			return;
		}

		private void rOtherAddMeTips (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto80100101 vo = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80100101)) as Proto80100101;
				OperateAlert.getInstance().show(vo.name + LanUtil.getValue("100074"));
			}
			return;
		}

		/// <summary>
		/// Handles ids moved from src_friend_type to des_friend_type. If the destination is
		/// friends, it sets reqFriendInfoToAddFriend and requests each player's details, so
		/// rLookAtFriendInfo adds them as the replies arrive. The ids are then removed from the
		/// source list through FriendUtil, and the list that removal returns goes to addToList with
		/// the destination type. If the source is neither friends nor blacklist, that list stays
		/// empty.
		/// </summary>
		private void rAddToList (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100151 vo = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100151)) as Proto50100151;
				int srcType = vo.src_friend_type;
				int delType = vo.des_friend_type;
				List<long> delRoleIdList = vo.role_id;
				List<object> list = new List<object> ();

					if(delType == FriendUtil.TYPE_GOODFRIEND)
					{
						FriendUtil.reqFriendInfoToAddFriend = true;
						int len = delRoleIdList.Count;
						for(int i = 0 ; i < len ; i ++)
						{
							sLookAtFriendInfo(delRoleIdList[i]);
						}
					}

				if(srcType == FriendUtil.TYPE_GOODFRIEND)
				{
					FriendUtil.delFriendList = delRoleIdList;
					list = FriendUtil.delGoodFriend();
				}
				
				if(srcType == FriendUtil.TYPE_BLACK)
				{
					FriendUtil.delBlacklist = delRoleIdList;
					list = FriendUtil.delBlack();
				}
				if(FriendUtil.currentFriendPushInfo != null)
				{
					AppFacade.getInstance().SendNotification("rDelPushFriend");
				}
				FriendUtil.addToList(list, delType);
				if(delType == FriendUtil.TYPE_GOODFRIEND)
				{
					OperateAlert.getInstance().show(LanUtil.getValue("100073"));
					AppFacade.getInstance().SendNotification("sGoodFriendInfo");
				}
			}
			return;
		}

		/// <summary>
		/// The reply body is not parsed; the branch comes from the delType stored by the last sDel.
		/// Only a good-friend deletion raises rDelFriendInfo.
		/// </summary>
		private void rDelFromFriend (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				if(FriendUtil.delType == FriendUtil.TYPE_GOODFRIEND)
				{
					FriendUtil.delGoodFriend();
					AppFacade.getInstance ().SendNotification ("rDelFriendInfo");
				}

				if(FriendUtil.delType == FriendUtil.TYPE_BLACK)
				{
					FriendUtil.delBlack();
				}
			}
			return;
		}

		/// <summary>
		/// A null friend_info yields a null item, which is still sent in the notification.
		/// </summary>
		private void rFindFriendInfo (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100153 proto = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100153)) as Proto50100153;
				ProtoFriendInfo vo = proto.friend_info;
				FriendVO item = CopyItemToVo (vo);
				AppFacade.getInstance ().SendNotification("rFindFriendInfo", item);
			}
		}

		/// <summary>
		/// Returns null for null input. Fields are copied one to one, except that is_online becomes
		/// true only when it equals 1 and friend_type lands in priority.
		/// </summary>
		private FriendVO CopyItemToVo (ProtoFriendInfo item)
		{
			if (item == null)
				return null;
			var result = new FriendVO ();
			result.id = item.role_id;
			result.factionId = item.league_id;
			result.priority = item.friend_type;
			result.vipLv = item.vip_status;
			result.isOnline = item.is_online == 1 ? true : false;
			result.gender = item.sex;
			result.career = item.career;
			result.lvl = item.level;
			result.teamSign = item.team_status;
			result.name = item.name;
			result.intimacy = item.intimacy;
			result.posX = item.pixel_x;
			result.posY = item.pixel_y;
			result.distance = item.distance;
			result.name_color = item.name_color;
			result.sceneId = item.scene_id;
			result.is_give_strength = item.is_give_strength;
			return result;
		}
//####################################################################################
		public void sGoToFoe (long id)
		{
			// The QUERY carries the player's own role id, not the foe's. The foe is kept in FoeId
			// for the later position request.
			Proto10401305 transmitCmd = new Proto10401305 ();
			FoeId = id;
			transmitCmd.flag = (int)GotoFoeFlagType.QUERY;
			transmitCmd.role_id = PlayerData.getInstance ().data.roleId;
			con.sendMsg<Proto10401305> (transmitCmd);
		}
		/// <summary>
		/// Saves the quoted gold in cost. For a QUERY reply with times left, the confirmation
		/// window calls sTransmitFoe on acceptance; with no times left, only an alert shows. A
		/// reply with flag 3 closes the friend module.
		/// </summary>
		private void rGetTransmitInfo (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50401305 proto = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50401305)) as Proto50401305;
				cost = proto.gold;
				if (proto.flag == (int)GotoFoeFlagType.QUERY) {
					if (proto.left_times > 0) {
						string str = string.Format (LanUtil.getValue ("100079"), proto.gold, proto.left_times);
						MyAlert.getInstance ().showWindow (str, sTransmitFoe);
					} else
						OperateAlert.getInstance ().show (LanUtil.getValue("100080"));
				} else if (proto.flag == 3) {
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend", -1, ModuleParam.ACTION_CLOSE, null));
				}
			}
		}

		/// <summary>
		/// If bound gold covers cost, it proceeds directly; otherwise a popup is shown whose
		/// confirm also calls sGetFoesPos. The shortfall uses bound gold rounded down to tens:
		/// bind_gold 37 and cost 50 give myGold 30, minusGold 20, and 2 shown in the text.
		/// </summary>
		public void sTransmitFoe ()
		{
			int myBindGold = PlayerData.getInstance ().data.moneyData.bind_gold;
			if (myBindGold >= cost) {
				sGetFoesPos ();
			} else {
				int myGold = myBindGold/10 * 10;//free round
				int minusGold = DataUtils.absInt (cost - myGold);
				NoMoreTipsWindow.boxShow = false;
				NoMoreTipsWindow.showPopup ("NoMoreBindGold", String.Format (LanUtil.getValue ("100081"), (minusGold / 10), LanUtil.getValue ("101912")), sGetFoesPos, null, null, "");
			}
		}

		/// <summary>
		/// Zeroes cost after sending, so a later sTransmitFoe compares against 0 until a new query
		/// reply arrives.
		/// </summary>
		private void sGetFoesPos ()
		{
			Proto10100157 foePosCmd = new Proto10100157 ();
			foePosCmd.role_id = FoeId;
			con.sendMsg<Proto10100157> (foePosCmd);
			cost = 0;
		}

		/// <summary>
		/// Final step: turns the foe's scene and pixel position into a CONFIRM transmit request for
		/// the player, then clears FoeId.
		/// </summary>
		private void rGetFoesPos (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100157 proto = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100157)) as Proto50100157;
				Proto10401305 transmitCmd = new Proto10401305 ();
				transmitCmd.flag = (int)GotoFoeFlagType.CONFIRM;
				transmitCmd.role_id = PlayerData.getInstance ().data.roleId;
				transmitCmd.scene_id =(int) proto.scene_id;
				transmitCmd.pixel_x = proto.pixel_x;
				transmitCmd.pixel_y = proto.pixel_y;
				con.sendMsg<Proto10401305> (transmitCmd);
				FoeId = 0;
			}
		}
		//Three kind of functions about give strength：give strength; donation；repulsion;
		public void sSendPower (long id)
		{
			Proto10100160 powerCmd = new Proto10100160 ();
			powerCmd.target_id = id;
			con.sendMsg<Proto10100160> (powerCmd);
		}

		public void sSendAuto (long id)
		{
			Proto10100160 powerCmd = new Proto10100160 ();
			powerCmd.target_id = 0;
			con.sendMsg<Proto10100160> (powerCmd);
		}

		public void sGetAuto (long id)
		{
			Proto10100161 autoCmd = new Proto10100161 ();
			autoCmd.type = (int)AutoType.DENOUCE;
			con.sendMsg<Proto10100161> (autoCmd);
		}

		/// <summary>
		/// Keeps give_times on the PowerVO singleton and forwards the whole reply with the
		/// notification.
		/// </summary>
		private void rGetPower (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto50100163 proto = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100163)) as Proto50100163;
				PowerVO.Instance.give_times = proto.give_times;
				AppFacade.getInstance ().SendNotification ("sGetPowerInfo", proto);
			}
		}

	}
}
