/*
 * Runs the client side of the Mountain King activity over the "default" connection. The
 * constructor registers a handler for each incoming message code. Two methods send requests: one
 * to leave, one to fetch a rank page. Each handler does nothing unless the error code is SUCCESS;
 * otherwise it unserializes the body and either updates the info panel, rank panel or alert, or
 * sends a facade notification. The MountainKingUtil statics (boss IDs, point slots, summon list,
 * cached info, countdown flag) are written here and shared with other code, and
 * SetMountainKingBuild depends on boss1ID having been filled by rMountainKingInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace AssemblyCSharp
{
	public class MountainKingProxy : PureMVC.Patterns.Proxy
	{
		public static string NAME = "MountainKingProxy";
		
		IConnection con;
		public MountainKingProxy () : base (NAME)
		{
			// Every outgoing message from this proxy goes through this one connection, taken once
			// at construction.
			con = ConnectionManager.getConnection ("default");
			
			MsgUtil.addEventListener ("50401601", rEnterMountainKingScene);
			MsgUtil.addEventListener ("80401601", rMountainKingInfo);
			MsgUtil.addEventListener ("80401602", rMountainKingMorale);
			MsgUtil.addEventListener ("80401603", rMountainKingSummon);

			MsgUtil.addEventListener ("50401604", rGetMountainKingRank);
			MsgUtil.addEventListener ("80401604", rGetMountainKingOver);
			MsgUtil.addEventListener ("80100505", rMountainKingScoreGet);
		}

		public void sExitMountainKing() {
			// The info panel is torn down locally before the leave command is sent, so it closes
			// whatever the server replies.
			if(MountainKingInfoPanel.thisInstance!=null)
			{
				MountainKingInfoPanel.thisInstance.dispose();
			}

			BaseCmd vo = new BaseCmd(10400902);
			con.sendMsg(vo);
		}

		public void sGetMountainKingRank(int index)
		{
			// The caller's index is copied into the request unchanged; the reply arrives through
			// rGetMountainKingRank.
			Proto.Proto10401604 vo = new Proto.Proto10401604();
			vo.index = index;
			con.sendMsg(vo);
		}

		public void SetMountainKingBuild(long bossID)
		{
			// With no info panel open the call has no effect; nothing is cached for later.
			if(MountainKingInfoPanel.thisInstance!=null)
			{
				// Any ID other than boss1ID goes to slot 2, including unknown IDs; if boss1ID is
				// still 0 only an ID of 0 picks slot 1.
				if(bossID == MountainKingUtil.boss1ID)
				{
					MountainKingInfoPanel.getInstance().setBossBlood(bossID,1);
				}
				else
				{
					MountainKingInfoPanel.getInstance().setBossBlood(bossID,2);
				}
			}
		}

		public void rMountainKingSummon(object evt)
		{
			if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto.Proto80401603 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto80401603)) as Proto.Proto80401603;

				// The summon is recorded only while the rank panel exists; otherwise the message
				// is dropped without being stored.
				if(MountainKingRankPanel.instance!=null)
				{
					MountainKingRankPanel.getInstance().showSummoner(vo.type);
					Proto.ProtoPairLong pair = new Proto.ProtoPairLong();
					pair.obj_id = vo.ai_id;
					pair.obj_value = vo.type;
					// Each pair holds the summoned AI id and the summon type, and the list grows
					// with every summon message.
					MountainKingUtil.mountainInfo.Add(pair);
				}
				
			}
		}

		public void rGetMountainKingRank (object evt)
		{
			if ((evt as ByteCode).getErrorCode () == ErrorCode.SUCCESS) {
				Proto.Proto50401604 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto50401604)) as Proto.Proto50401604;
				// The notification payload always holds "end" and "list", which may be empty;
				// "self" is present only when the reply carries a self record.
				Hashtable data = new Hashtable ();
				 
				data ["end"] = vo.end;
				
				
				List<object> table = new List<object> ();
				// Rows whose camp (additional_id) matches the player's camp are coloured green and
				// all others red; for example, camp 2 rows turn red for a camp 1 player.
				int camp = PlayerData.getInstance ().data.camp_id;
				if(vo.rank_list.Count>0)
				{
					int len = vo.rank_list.Count;
					for (int i = 0; i < len; i++) {
						Proto.ProtoRankRecord tg = vo.rank_list [i];
						FubenRankVo item = new FubenRankVo ();
						item.index = tg.cur_rank;
						item.name = tg.display_content;
						item.value = tg.rank_value.ToString();
						item.camp_id = (int)tg.additional_id;
						item.roleId = tg.role_id;
						
						if (item.camp_id != camp) {
							item.indexColor = Color.red;
							item.nameColor = Color.red;
							item.valueColor = Color.red;
						} else {
							item.indexColor = Color.green;
							item.nameColor = Color.green;
							item.valueColor = Color.green;
						}
						
						table.Add (item);
					}			
				}
				data ["list"] = table;
				// The self row gets no colours, so it keeps the FubenRankVo defaults.
				FubenRankVo self = new FubenRankVo();
				if(vo.self!=null)
				{
					Proto.ProtoRankRecord tg = vo.self;
					self.index = tg.cur_rank;
					self.name = tg.display_content;
					self.value = tg.rank_value.ToString();
					self.camp_id = (int)tg.additional_id;
					self.roleId = tg.role_id;
					

					data ["self"] = self;
					}
				AppFacade.getInstance().SendNotification("setMountainKingRankingData",data);
				
			}
		}

		public void rGetMountainKingOver(object evt)
		{
			if ((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto.Proto80401604 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto80401604)) as Proto.Proto80401604;
				// The winner alert is shown before both panels are disposed and the mini map is
				// hidden.
				MountainKingAlert.getInstance().showWinner(vo.win_camp);
				if(MountainKingRankPanel.instance!=null)
					MountainKingRankPanel.instance.dispose();
				if(MountainKingInfoPanel.thisInstance!=null)
					MountainKingInfoPanel.thisInstance.dispose();

				AppFacade.getInstance().SendNotification("showMiniMap", false);
				// The window is reopened only if the player's current scene ID is still 40010.
				if(PlayerData.getInstance().data.sceneId==40010)
					AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("mountainKingWindow", 0, ModuleParam.ACTION_AUTO, null));
			}
		}

		public void rMountainKingMorale (object evt)
		{
			if ((evt as ByteCode).getErrorCode () == ErrorCode.SUCCESS) {
				Proto.Proto80401602 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto80401602)) as Proto.Proto80401602;
				// Morale is forwarded only to an existing rank panel; unlike info messages, it is
				// not cached.
				if(MountainKingRankPanel.instance!=null)
					MountainKingRankPanel.getInstance().MoraleData = vo;
			}
		}

		public void rEnterMountainKingScene (object evt)
		{
			if ((evt as ByteCode).getErrorCode () == ErrorCode.SUCCESS) {
				Proto.Proto50401601 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto50401601)) as Proto.Proto50401601;
				AppFacade.getInstance().SendNotification("showMiniMap", true);

				// A positive ready value shows the start image alert with that value and clears
				// countDownOver; zero or a negative value sets countDownOver instead.
				if(vo.ready>0)
				{
					ImageOperaAlert.getInstance().setData(vo.ready,UrlManager.GetImagesPath("activity/wordBossBegin.png"),150,44,false,true);
					FuBenUtil.getInstance().changeMpt(40010,1);
					MountainKingUtil.countDownOver = false;
				}
				else
				{
					FuBenUtil.getInstance().changeMpt(40010,-1);

					// Checks the things with IDs 100 and 101 and removes each one that exists,
					// using its roleId.
					for(int i = 0;i<2;i++)
					{
						ThingPlayer pp = ThingUtil.getThingById(100+i );
						
						
						if(pp != null)
							ThingUtil.removeThing(pp.data.roleId);
					}
					MountainKingUtil.countDownOver = true;


				}

				// getInstance builds the rank panel under the main UI if none exists, so it is in
				// place for the morale and summon handlers.
				MountainKingRankPanel mf = MountainKingRankPanel.getInstance();

			}

		}

		public void rMountainKingInfo (object evt)
		{
			if ((evt as ByteCode).getErrorCode () == ErrorCode.SUCCESS) {
				Proto.Proto80401601 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto80401601)) as Proto.Proto80401601;

				if(MountainKingInfoPanel.thisInstance!=null)
				{
					// Assumes at least two summon values; the points are set only from three gather
					// entries.
					MountainKingInfoPanel.getInstance().setSummoms(vo.summon[0],vo.summon[1]);
					if(vo.gather_info.Count>2)
						MountainKingInfoPanel.getInstance().setPoints((int)vo.gather_info[0].obj_value,(int)vo.gather_info[1].obj_value,(int)vo.gather_info[2].obj_value);

					MountainKingInfoPanel.getInstance().setTime(vo.left_tick);
				}
				else
				{
					// With no info panel open, the whole message is kept in
					// MountainKingUtil.infoMsg instead of being shown.
					MountainKingUtil.infoMsg = vo;
				}

				// A reply with a single boss leaves boss2ID at its earlier value.
				if(vo.boss_id.Count>0)
				{
					MountainKingUtil.boss1ID = vo.boss_id[0];
					if(vo.boss_id.Count>1)
						MountainKingUtil.boss2ID = vo.boss_id[1];
				}
				if(vo.gather_info.Count>0)
				{
					// At most three entries are read, bounded by the entries present.
					for(int i = 0;i<3 && i<vo.gather_info.Count;i++)
					{
						// The slots hold the received pairs themselves, and a reply with fewer
						// than three entries leaves the later slots unchanged; for example, two
						// entries keep point[2] from before.
						MountainKingUtil.point[i] = vo.gather_info[i] ;
					}
				}

			}
		}

		public void rMountainKingScoreGet (object evt)
		{
			if ((evt as ByteCode).getErrorCode () == ErrorCode.SUCCESS) {
				Proto.Proto80100505 vo = MsgUtil.unSerialize ((evt as ByteCode).getBody (), typeof(Proto.Proto80100505)) as Proto.Proto80100505;
				// Only operation types 1 and 2 show a message, each formatting the score into its
				// own language string; other values show nothing.
				switch(vo.oper_type)
				{
				case 1:
					OperateAlert.getInstance().show(string.Format(LanUtil.getValue("101415"), vo.score.ToString()));
					
					break;
				case 2:
					OperateAlert.getInstance().show(string.Format(LanUtil.getValue("101416"), vo.score.ToString()));
					if(MountainKingRankPanel.getInstance() != null)
					{
					}
					break;
				}
			}
		}
	}
}
