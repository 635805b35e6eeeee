/*
 * Connects the faction fight feature to the server connection and to the PureMVC notification bus.
 * Each public s-method sends one command on the "default" connection. Replies and server-initiated
 * messages come back through listeners that the constructor registers by message id. Each handler
 * acts only when the error code is SUCCESS. It unpacks the body into Hashtables or view objects
 * and republishes the result as a notification named after the handler. The push handlers also
 * write static state in FactionFightingUtil and AreaUtil, which refreshFightingScene and the views
 * read later.
 */
using PureMVC.Patterns;
using System.Collections;
using Proto;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class FactionFightingProxy : Proxy
    {
        /// <summary>
        /// Name under which the proxy is registered with the facade; it is passed to the base Proxy
        /// constructor.
        /// </summary>
        public static string NAME = "FactionFightingProxy";

        /// <summary>
        /// Connection fetched once in the constructor and used by every send method.
        /// </summary>
        private IConnection con;
        public FactionFightingProxy() : base(NAME)
        {
            // The connection is set before the listeners are added, because
            // rRegisterFactionFighting calls back into send methods that use it.
            con = ConnectionManager.getConnection("default");
            // Listener keys are reply ids and differ from the command ids that the send methods
            // use, so a request and its reply handler are paired only by keeping both numbers in
            // step.
            MsgUtil.addEventListener("50100629", rRegisterFactionFighting);
            MsgUtil.addEventListener("50100630", rEnterFactionFighting);
			
            MsgUtil.addEventListener("50400306", rGetFactionFightingPlayerList);
            MsgUtil.addEventListener("50400307", rGetFactionFightingFactionList);
            MsgUtil.addEventListener("50400308", rOpenFactionFightingWindow);
            MsgUtil.addEventListener("50400309", rGetFactionFightingAward);
            MsgUtil.addEventListener("50400310", rCloseFactionFightingWindow);
            MsgUtil.addEventListener("50400311", rGetFactionFightingState);

            // No send method in this class uses these five ids; these handlers deal with messages
            // the server sends on its own.
            MsgUtil.addEventListener("80400336", onFactionFightingResultListNoti);
            MsgUtil.addEventListener("80400337", onEnterFactionFighting);
            MsgUtil.addEventListener("80400338", onFactionFightingResult);
            MsgUtil.addEventListener("80400339", onAcceptFactionFightingPlayer);
            MsgUtil.addEventListener("80400340", onUpdateFighterData);
        }

        //帮派争霸报名
        public void sRegisterFactionFighting()
        {
            BaseCmd a = new BaseCmd(10100629);
            con.sendMsg(a);
        }
        //帮派争霸报名返回
        private void rRegisterFactionFighting(object evt)
        {
            // A failed registration is dropped silently: no notification goes out and the lists
            // are not reloaded.
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                SendNotification("rRegisterFactionFighting");
                // After a successful sign-up, both rankings are requested again from page 1; their
                // data arrives later through the two list handlers.
                sGetFactionFightingFactionList(1);
                sGetFactionFightingPlayerList(1);
            }
        }

        //进入帮派争霸活动
        public void sEnterFactionFighting()
        {
            BaseCmd a = new BaseCmd(10100630);
            con.sendMsg(a);
        }
        //进入帮派争霸活动返回
        private void rEnterFactionFighting(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // Closes the activity module through menuOpen with ACTION_CLOSE before announcing
                // the entry, so rEnterFactionFighting listeners run after the close request.
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", -1, ModuleParam.ACTION_CLOSE, null));
                SendNotification("rEnterFactionFighting");
            }
        }


        //帮派争霸个人排行界面列表
        public void sGetFactionFightingPlayerList(int page)
        {
            Proto10400306 a = new Proto10400306();
            // Pages are 1-based: the window starts at 1, and rRegisterFactionFighting asks for
            // page 1.
            a.page_index = page;
            con.sendMsg(a);
        }
        private void rGetFactionFightingPlayerList(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto50400306 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400306)) as Proto50400306;
                // The Hashtable carries currPage, totalPage and itemList. It carries myInfo only
                // when the server sent the player's own row; a missing key reads back as null from
                // a Hashtable, and the window checks for that.
                Hashtable data = new Hashtable();
                data["currPage"] = a.page_index;
                data["totalPage"] = a.total_page;
                FactionFightingPersonListItemVO item;
                List<object> dataList = new List<object>();
                // Rows keep the server's order, and the rank comes from rank_index, not from the
                // position in the list.
                for (int i = 0; i < a.role_set.Count; i++)
                {
                    ProtoLMRole info = a.role_set[i];
                    item = new FactionFightingPersonListItemVO();
                    item.rank = info.rank_index;
                    item.playerId = info.role_id;
                    item.playerName = info.role_name;
                    item.factionName = info.league_name;
                    item.force = info.role_force;
                    item.score = info.fight_score;
                    dataList.Add(item);
                }

                // self_role holds the player's own row and can be absent from the reply.
                if (a.self_role != null)
                {
                    FactionFightingPersonListItemVO myItem = new FactionFightingPersonListItemVO();
                    myItem.rank = a.self_role.rank_index;
                    myItem.playerId = a.self_role.role_id;
                    myItem.playerName = a.self_role.role_name;
                    myItem.factionName = a.self_role.league_name;
                    myItem.force = a.self_role.role_force;
                    myItem.score = a.self_role.fight_score;
                    data["myInfo"] = myItem;
                }
                data["itemList"] = dataList;

                SendNotification("rGetFactionFightingPlayerList", data);
            }
        }

        //请求帮派争霸帮派列表
        public void sGetFactionFightingFactionList(int page)
        {
            Proto10400307 a = new Proto10400307();
            a.page_index = page;
            con.sendMsg(a);
        }
        //请求帮派争霸帮派列表返回
        private void rGetFactionFightingFactionList(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // Same layout as the player list reply: currPage, totalPage, an itemList of
                // FactionFightingFactionListItemVO and an optional myInfo for the player's own
                // faction.
                Proto50400307 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400307)) as Proto50400307;
                Hashtable data = new Hashtable();
                data["currPage"] = a.page_index;
                data["totalPage"] = a.total_page;
                FactionFightingFactionListItemVO item;
                List<object> dataList = new List<object>();
                for (int i = 0; i < a.league_set.Count; i++)
                {
                    ProtoMarLeague info = a.league_set[i];
                    item = new FactionFightingFactionListItemVO();
                    item.rank = info.rank;
                    item.factionId = info.league_id;
                    item.leaderName = info.leader_name;
                    item.factionName = info.league_name;
                    item.factionForce = info.league_force;
                    item.factionScore = info.league_score;
                    dataList.Add(item);
                }

                if (a.self_league != null)
                {
                    FactionFightingFactionListItemVO myItem = new FactionFightingFactionListItemVO();
                    myItem.rank = a.self_league.rank;
                    myItem.factionId = a.self_league.league_id;
                    myItem.leaderName = a.self_league.leader_name;
                    myItem.factionName = a.self_league.league_name;
                    myItem.factionForce = a.self_league.league_force;
                    myItem.factionScore = a.self_league.league_score;
                    data["myInfo"] = myItem;
                }

                data["itemList"] = dataList;
                SendNotification("rGetFactionFightingFactionList", data);
            }
        }

        //帮派争霸界面参数
        public void sOpenFactionFightingWindow()
        {
            BaseCmd a = new BaseCmd(10400308);
            con.sendMsg(a);
        }
        private void rOpenFactionFightingWindow(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // The sign-up flag, reward flag and remaining seconds go under hadSign, hadAward
                // and leftTime; FactionFightingWindow.setUIData reads hadSign and leftTime by
                // these keys.
                Proto50400308 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400308)) as Proto50400308;
                Hashtable data = new Hashtable();
                data["hadSign"] = a.sign_flag;
                data["hadAward"] = a.reward_flag;
                data["leftTime"] = a.left_time;
                SendNotification("rOpenFactionFightingWindow", data);
            }
        }

        //领取奖励
        public void sGetFactionFightingAward()
        {
            BaseCmd a = new BaseCmd(10400309);
            con.sendMsg(a);
        }
        private void rGetFactionFightingAward(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                SendNotification("rGetFactionFightingAward");
            }
        }

        //关闭帮派争霸报名界面
        public void sCloseFactionFightingWindow()
        {
            BaseCmd a = new BaseCmd(10400310);
            con.sendMsg(a);
        }
        private void rCloseFactionFightingWindow(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                SendNotification("rCloseFactionFightingWindow");
            }
        }

        //请求帮派争霸状态
        public void sGetFactionFightingState()
        {
            BaseCmd a = new BaseCmd(10400311);
            con.sendMsg(a);
        }
        private void rGetFactionFightingState(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto50400311 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400311)) as Proto50400311;
                // Only open_flag is forwarded, as the notification body itself rather than inside
                // a Hashtable.
                SendNotification("rGetFactionFightingState", a.open_flag);
            }
        }

        //帮派争霸结果广播
        private void onFactionFightingResultListNoti(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
				// Each broadcast becomes one Hashtable that is prepended to
				// FactionFightingUtil.resultList, so the newest result comes first. The
				// notification has no body; listeners read the shared list instead.
				Proto80400336 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400336)) as Proto80400336;
                Hashtable data = new Hashtable();
                data["winnerID"] = a.win_id;
                data["winnerName"] = a.win_name;
                data["winnerFaction"] = a.win_league;
                data["loserID"] = a.lose_id;
                data["loserName"] = a.lose_name;
                data["loserFaction"] = a.lose_league;
                data["fightState"] = a.fight_state;
                FactionFightingUtil.addResultList(data);
                SendNotification("onFactionFightingResultListNoti");
            }
        }

        //进入帮派争霸
        private void onEnterFactionFighting(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
				Proto80400337 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400337)) as Proto80400337;
                // A new object replaces any earlier one, which also drops HP and MP already stored
                // by onUpdateFighterData. first_role fills the a-fields and second_role fills the
                // b-fields.
                FactionFightingUtil.fightingData = new FactionFightingVO();
                FactionFightingUtil.fightingData.leftTime = a.left_time;
                FactionFightingUtil.fightingData.currState = a.martial_state;
                FactionFightingUtil.fightingData.totalTime = a.total_time;

                FactionFightingUtil.fightingData.aID = a.first_role.role_id;
                FactionFightingUtil.fightingData.aName = a.first_role.role_name;
                FactionFightingUtil.fightingData.aSex = a.first_role.role_sex;
                FactionFightingUtil.fightingData.aForce = a.first_role.role_force;
                FactionFightingUtil.fightingData.aCarrer = a.first_role.role_career;
                FactionFightingUtil.fightingData.bID = a.second_role.role_id;
                FactionFightingUtil.fightingData.aLv = a.first_role.role_level;
                FactionFightingUtil.fightingData.bLv = a.second_role.role_level;
                FactionFightingUtil.fightingData.bName = a.second_role.role_name;
                FactionFightingUtil.fightingData.bSex = a.second_role.role_sex;
                FactionFightingUtil.fightingData.bForce = a.second_role.role_force;
                FactionFightingUtil.fightingData.bCarrer = a.second_role.role_career;

                // Must run after fightingData is filled, because refreshFightingScene only sets up
                // the duel view when fightingData is not null.
                FactionFightingUtil.refreshFightingScene();
                // After the scene is refreshed, the faction module is closed through menuOpen with
                // ACTION_CLOSE.
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction", 0, ModuleParam.ACTION_CLOSE, null));
            }
        }

        //对战结果广播
        private void onFactionFightingResult(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto80400338 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400338)) as Proto80400338;
                // A value other than 0, 1 or 2 shows no alert and leaves AreaUtil.isWin as the
                // previous result set it. That stale value then picks the sound and the window
                // below.
                switch (a.result_state)
                {
                    case 0://平局
                        OperateAlert.getInstance().show(LanUtil.getValue("104824"));
                        AreaUtil.isWin = false;
                        break;
                    case 1://胜利
                        OperateAlert.getInstance().show(LanUtil.getValue("104825"));
                        AreaUtil.isWin = true;
                        break;
                    case 2://失败
                        OperateAlert.getInstance().show(LanUtil.getValue("104826"));
                        AreaUtil.isWin = false;
                        break;
                }

                // These AreaUtil fields are set to -1 before the result window opens; the window
                // itself only receives isWin.
                AreaUtil.addnima = -1;
                AreaUtil.addExp = -1;
                AreaUtil.resultRank = -1;
                AreaUtil.rankChange = -1;
                // Sends the same notification name as a result broadcast, so its listeners redraw
                // from FactionFightingUtil.resultList.
                SendNotification("onFactionFightingResultListNoti");

                // A win plays one sound; a draw and a loss share the other.
                if (AreaUtil.isWin)
                {
                    AudioManager.play("areako", false);
                }
                else
                {
                    AudioManager.play("areaYouLose", false);
                }
                AreaKo.getInstance().showWindow(AreaUtil.isWin);
            }
        }

        //接受对手单挑广播
        private void onAcceptFactionFightingPlayer(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto80400339 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400339)) as Proto80400339;
                // left_time goes straight to the countdown window; nothing is stored here.
                FactionFightingCountDownWindow.getInstance().showWindow(a.left_time);
            }
        }

        //更新战斗数据
        private void onUpdateFighterData(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto80400340 a = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400340)) as Proto80400340;
                // Creates the object if this update arrives before onEnterFactionFighting, so the
                // writes below have a target. A later onEnterFactionFighting replaces it and drops
                // these values.
                if (FactionFightingUtil.fightingData == null)
                {
                    FactionFightingUtil.fightingData = new FactionFightingVO();
                }

                FactionFightingUtil.fightingData.aHp = a.first_cur_blood;
                FactionFightingUtil.fightingData.aMaxHp = a.first_total_blood;
                FactionFightingUtil.fightingData.aMp = a.first_cur_magic;
                FactionFightingUtil.fightingData.aMaxMp = a.first_total_magic;

                FactionFightingUtil.fightingData.bHp = a.second_cur_blood;
                FactionFightingUtil.fightingData.bMaxHp = a.second_total_blood;
                FactionFightingUtil.fightingData.bMp = a.second_cur_magic;
                FactionFightingUtil.fightingData.bMaxMp = a.second_total_magic;

                // No body is sent; listeners read FactionFightingUtil.fightingData.
                SendNotification("onUpdateFighterData");
            }
        }

       
    }


}
