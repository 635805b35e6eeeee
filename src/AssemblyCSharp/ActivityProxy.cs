/*
 * Client side of the activity protocol, built as a PureMVC proxy. Send methods build commands on
 * the default connection, and handlers registered in the constructor turn server replies into
 * ActivityListVO objects, static flags and notifications. Every handler acts only when the reply's
 * error code is SUCCESS. The full list reply rebuilds ActivityUtil.actList, while single refreshes
 * and the state push update it entry by entry. sClickActivity routes three ids to local
 * notifications, and clicks the server accepts are dispatched through ActivityUtil.openActivity.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Proto;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ActivityProxy : Proxy 
	{
		public static string NAME = "ActivityProxy";
		/// <summary>
		/// These two ids, with TowardsWelkinVO.activityId, are handled on the client in
		/// sClickActivity instead of by a server click request.
		/// </summary>
		private const int topWarId = 100000030;
		private const int selfDeliveryId = 100000031;
		
		private IConnection con;
		
		public ActivityProxy():base(NAME)
		{
			// Listeners are registered here, so replies are handled only once an instance exists;
			// they are keyed by message code in string form.
			con = ConnectionManager.getConnection("default");
			
			MsgUtil.addEventListener("50100201", rGetActivityListInfo);//活动列表
			MsgUtil.addEventListener("50100202", rGetActivityInfo);//活动列表刷新
			MsgUtil.addEventListener("50100203", rClickActivity);//活动点击
			MsgUtil.addEventListener("50100204", rExtremeVIP);//至尊VIP活动
			MsgUtil.addEventListener("81401201", ActivityState);//活动开关
			MsgUtil.addEventListener("81401202", r49YouQQ);

			MsgUtil.addEventListener("50401201", rGetTowardsWelkinQualification);//通往皇极之路可进入状态
		}


		/**通往皇极之路可进入状态*/
		public void sGetTowardsWelkinQualification()
		{
			BaseCmd cmd = new BaseCmd(10401201);
			con.sendMsg(cmd);
		}
		private void rGetTowardsWelkinQualification(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50401201 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401201)) as Proto50401201;

				// Any nonzero value counts as true.
				TowardsWelkinVO.isCanJoin = (data.qualified == 0) ? false : true;
				TowardsWelkinVO.isOpen = (data.is_open == 0) ? false : true;

				// This notification goes out on every successful reply, whatever the branch below
				// does.
				AppFacade.getInstance().SendNotification("r_GetTowardsWelikinQulify");
				// While open: joinable with no ActivityWindow enters directly; not joinable, no
				// ActivityWindow and nonzero bet_ui opens the pop window; otherwise an alert
				// appears only when bet_ui is 0. So joinable, ActivityWindow open and bet_ui 1
				// does nothing.
				if (TowardsWelkinVO.isOpen)
				{
					if (TowardsWelkinVO.isCanJoin && !ActivityWindow.instance)
						AppFacade.getInstance().SendNotification("s_EnterTowardsWelkin");
					else if (!TowardsWelkinVO.isCanJoin && !ActivityWindow.instance && (data.bet_ui != 0))
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, ModuleType.POP));
					else if (data.bet_ui == 0)
						OperateAlert.getInstance().show(LanUtil.getValue(101120));
				}
			}
		}


		/** 通知服务器获取活动列表*/
		public void sGetActivityListInfo()
		{
			BaseCmd cmd = new BaseCmd(10100201);
			con.sendMsg(cmd);
		}

		private void rGetActivityListInfo(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50100201 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100201)) as Proto50100201;
				Hashtable hashTmp = new Hashtable();
				List<object> activityListVoList = new System.Collections.Generic.List<object>();
				// A fresh dictionary drops ids absent from this reply. If an id appears twice, the
				// dictionary keeps the later VO while the list sent out holds both.
				ActivityUtil.actList = new Dictionary<int, ActivityListVO>();
				
				for (int i = 0;i < data.activity_info_list.Count; i++ )
				{
					ProtoActivityInfo pat = data.activity_info_list[i];
					ActivityListVO activityListVo = new ActivityListVO();
					activityListVo.index = pat.activity_id;
					activityListVo.state = pat.activity_state;
					activityListVo.condition = pat.condition_met;
					activityListVo.isFlashing = System.Convert.ToBoolean(pat.icon_bling);
					activityListVo.currTimes = pat.finish_times;
					activityListVo.cycle_left = pat.cycle_left;
					activityListVo.vip_time = pat.vip_times;

					// isSelfDouble follows state 2 of this id; if the id is absent the flag keeps
					// its old value.
					if (activityListVo.index == selfDeliveryId)
					{
						ActivityUtil.isSelfDouble = activityListVo.state == 2;
					}
					
					activityListVoList.Add(activityListVo);
					ActivityUtil.actList[activityListVo.index] = activityListVo;
				}
				// Listeners get the list under "list"; the other two update handlers use
				// "refreshList".
				hashTmp["list"] = activityListVoList;
				
				SendNotification("rGetActivityListInfo", hashTmp);
			}
		}


		/** 请求刷新活动数据*/
		public void sGetActivityInfo(int actID)
		{
			Proto10100202 cmd = new Proto10100202();
			cmd.activity_id = actID;
			con.sendMsg(cmd);
		}
		
		private void rGetActivityInfo(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50100202 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100202)) as Proto50100202;
				Hashtable hashTmp = new Hashtable();
				List<ActivityListVO> activityListVoList = new System.Collections.Generic.List<ActivityListVO>();
				
				// The replacement VO does not copy cycle_left, so a value stored by the full list
				// is lost for this id after a refresh.
				ProtoActivityInfo pat = data.activity_info;
				ActivityListVO activityListVo = new ActivityListVO();
				activityListVo.index = pat.activity_id;
				activityListVo.state = pat.activity_state;
				activityListVo.condition = pat.condition_met;
				activityListVo.isFlashing = System.Convert.ToBoolean(pat.icon_bling);
				activityListVo.currTimes = pat.finish_times;
				activityListVo.vip_time = pat.vip_times;

				activityListVoList.Add(activityListVo);
				hashTmp["refreshList"] = activityListVoList;

				// Only this id is overwritten or added in actList.
				ActivityUtil.actList[activityListVo.index] = activityListVo;
				
				SendNotification("rGetActivityInfo", hashTmp);
			}
		}


		/** 活动界面：请求点击活动*/
		public void sClickActivity(int actID)
		{
			// These ids send a local notification instead of Proto10100203, so no click request
			// goes out for them.
			if (actID == TowardsWelkinVO.activityId)//通往皇极之路，后端认为是美人图 于是先跳转 做判断
				AppFacade.getInstance().SendNotification("s_GetTowardsWelikinQulify");
            else if (actID == topWarId)
                AppFacade.getInstance().SendNotification("sEnterTopWar");
            else if (actID == selfDeliveryId)
                AppFacade.getInstance().SendNotification("sEnterSelfDelivery");
			else
			{
				Proto10100203 cmd = new Proto10100203();
				cmd.activity_id = actID;
				con.sendMsg(cmd);
			}
		}


		/** 请求至尊VIP 活动*/
		public void sExtremeVIP()
		{
			BaseCmd cmd = new BaseCmd(10100204);
			con.sendMsg(cmd);
		}
		
		private void rClickActivity(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50100203 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100203)) as Proto50100203;
				
				// Listeners are told first, then openActivity runs with the id as a string to
				// match its string cases.
				SendNotification("rClickActivity", data.activity_id.ToString());
				ActivityUtil.openActivity(data.activity_id.ToString());
			}
		}
		
		private void rExtremeVIP(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50100204 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100204)) as Proto50100204;
				
				// The text is applied only while the window exists; otherwise it is dropped.
				if(ExtremeVIPWindow.instance != null)
					ExtremeVIPWindow.instance.setIntroInfo(data.content);
			}
		}
		


		//封测专属活动 请求客服QQ

		private void r49YouQQ(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto81401202 dat = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81401202)) as Proto81401202;
				// Stored in a static before rVipUpgrade is sent, so it is already set when that
				// notification is handled.
				ExtremeVIPWindow.qq = dat.qq;
				AppFacade.getInstance().SendNotification("rVipUpgrade");
			}
		}

		//活动开关

		private void ActivityState(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto81401201 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81401201)) as Proto81401201;
				Hashtable hashTmp = new Hashtable();
				List<ActivityListVO> activityListVoList = new System.Collections.Generic.List<ActivityListVO>();
				ActivityListVO activityListVo;
				int iconBling = 0;
				int itemShow = 0;

				// Ids 100000038 and 100000053 are skipped entirely: they are neither sent on nor
				// written to actList. Other entries are upserted, not rebuilt, and this VO sets
				// left_time but not cycle_left or vip_time.
				for (int i = 0; i < data.activity_info.Count; i++)
				{
					ProtoActivityInfo pat = data.activity_info[i];
					if (pat.activity_id == 100000038 || pat.activity_id == 100000053) { continue; }
					activityListVo = new ActivityListVO();
					activityListVo.index = pat.activity_id;
					activityListVo.state = pat.activity_state;
					activityListVo.condition = pat.condition_met;
					activityListVo.isFlashing = System.Convert.ToBoolean(pat.icon_bling);
					activityListVo.currTimes = pat.finish_times;
					activityListVo.left_time = pat.left_time;
					if (activityListVo.index == selfDeliveryId)
					{
						ActivityUtil.isSelfDouble = activityListVo.state == 2;
					}
					activityListVoList.Add(activityListVo);
					ActivityUtil.actList[activityListVo.index] = activityListVo;

					// For 100000022, state 2 enables the OPENBOX function, and state 3 sets the
					// box window's static activity id and then opens it at once.
					if (activityListVo.index == 100000022)
					{
						if (activityListVo.state == 2)
							MainWinUtil.OpenFunction("OPENBOX");
						if (activityListVo.state == 3)
						{
							OpenBoxWindow.activity_id = activityListVo.index;
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("OPENBOX", 0, ModuleType.WINDOW));
						}
					}

                    // The rand_scene fields are set after the VO is added, but the list and
                    // actList hold the same object, so both see them.
                    if (activityListVo.index == 100000042) 
                    {
                        activityListVo.rand_scene1 = pat.rand_scene1;
                        activityListVo.rand_scene2 = pat.rand_scene2;
                    }
				}

				hashTmp["refreshList"] = activityListVoList;
				
				SendNotification("updateActivityList", hashTmp);

                Hashtable sendHash = new Hashtable();

                // Second pass decides the main icon effect. Four ids are ignored, and the first
                // counted entry with icon_bling 1 sends bling 1 and ends the handler.
                for (int i = 0; i < data.activity_info.Count; i++)
	            {
                    ProtoActivityInfo pat = data.activity_info[i];
                    if (pat.activity_id == 100000021 || pat.activity_id == 100000022 || pat.activity_id == 100000032 || pat.activity_id == 100000038) { continue; }
                    itemShow++;
                    if (pat.icon_bling == 1)
                    {
			            sendHash["icon_bling"] = 1;
					    sendHash["name"] = "activity";
					    SendNotification("playWinMainIconEffects", sendHash);
                        return;
                    }
	            }

                // When nothing blinked but at least one entry counted, bling 0 is sent, since
                // iconBling stays 0. An update with only ignored ids, or no entries, sends no
                // effect notification.
                if (itemShow != 0)
                {
			        sendHash["icon_bling"] = iconBling;
					sendHash["name"] = "activity";
					SendNotification("playWinMainIconEffects", sendHash);
                }
			}
		}
	}
}
