/*
 * Turns the faction-versus feature's requests into messages on the "default" connection, and turns
 * the server's replies and pushed events back into PureMVC notifications or direct panel updates.
 * The constructor subscribes one handler per incoming message id through MsgUtil, so the proxy
 * must be built before any of those messages arrive. Replies that carry an error code are
 * forwarded only on success; a failure is dropped without any notification. Pushed combat and
 * resource messages skip the error check and drive FactionVsScorePanel, FactionVsInfoPanel or the
 * shared FactionVSData directly.
 */
using System.Collections;
using PureMVC.Patterns;
using Proto;
using UnityEngine;


namespace AssemblyCSharp
{
    public class FactionVSProxy : Proxy
    {
        /// <summary>
        /// Fetched once in the constructor and used by every outgoing request method below.
        /// </summary>
        IConnection con;
        /// <summary>
        /// Key under which the facade stores this proxy and FactionVSCommand retrieves it; `new`
        /// hides Proxy's own NAME member.
        /// </summary>
        public static new string NAME = "FactionVSProxy";

        public FactionVSProxy() : base(NAME)
        {
            con = ConnectionManager.getConnection("default");
            // Each id is paired with the handler that decodes that message's body; the outgoing
            // ids used in the request methods differ from these reply ids.
            MsgUtil.addEventListener("50401704", onGetSchemeList);
            MsgUtil.addEventListener("51400012", onBid);
            MsgUtil.addEventListener("50101525", onMyBidInfo);
            MsgUtil.addEventListener("50401709", onMyRecord);
            MsgUtil.addEventListener("50401708", onWorthRank);
            MsgUtil.addEventListener("50401707", onScoreRank);
            MsgUtil.addEventListener("50101522", onBidList);
            MsgUtil.addEventListener("50401710", onOtherInfo);
            MsgUtil.addEventListener("80400324", onCombatResult);
            MsgUtil.addEventListener("80400323", onResourceChange);
            MsgUtil.addEventListener("80400326", onScoreUpdate);
            MsgUtil.addEventListener("80400325", onResourceUpdate);
            MsgUtil.addEventListener("80400322", onResourceOccupy);
        }

        void onEnroll(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                getMyTeamInfo();
                OperateAlert.getInstance().show("报名成功");
            }
        }

        /// <summary>
        /// On success it refreshes the scheme list, so the reply comes back through onGetSchemeList
        /// as rFactionVsSchemeList to the mediator.
        /// </summary>
        void onBid(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                SendNotification("menuOpen", new ModuleParam("factionVsBid", 0, ModuleParam.ACTION_AUTO));
                OperateAlert.getInstance().show("下注成功");
                getSchemeList();
            }
        }

        void onMyBidInfo(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50101525 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50101525)) as Proto50101525;
                // Only bet_list is forwarded, not the whole message, so listeners receive the list
                // itself as the notification body.
                SendNotification("rFactionMyBidInfo", msg.bet_list);
            }
        }

        void onMyRecord(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50401709 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50401709)) as Proto50401709;
                SendNotification("rFactionMyRecord", msg);
            }
        }

        void onWorthRank(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50401708 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50401708)) as Proto50401708;
                SendNotification("rFactionWorthRank", msg);
            }
        }

        void onScoreRank(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50401707 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50401707)) as Proto50401707;
                SendNotification("rFactionScoreRank", msg);
            }
        }

        void onBidList(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50101522 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50101522)) as Proto50101522;
                // Listeners receive only the copper field as the body.
                SendNotification("rFactionBidList", msg.copper);
            }
        }
        void onOtherInfo(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50401710 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50401710)) as Proto50401710;
                SendNotification("rOtherFactionInfo", msg);
            }
        }
        void onMemberHeadInfo(object data) {
            Proto80101502 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101502)) as Proto80101502;
        }

        void onCombatResult(object data) {
            Proto80400324 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80400324)) as Proto80400324;
            // Stored before the menu opens so that the result module can read it from
            // FactionVSData when it builds itself.
            FactionVSData.combatResultData = msg;
            SendNotification("menuOpen", new ModuleParam("factionRaceResult", 0, ModuleParam.ACTION_OPEN));
            
        }

        void onGetSchemeList(object data) {
            ByteCode bc = data as ByteCode;
            if (bc.getErrorCode() == ErrorCode.SUCCESS) {
                Proto50401704 msg = MsgUtil.unSerialize(bc.getBody(), typeof(Proto50401704)) as Proto50401704;
                SendNotification("rFactionVsSchemeList", msg);
            }
        }

        void onScoreUpdate(object data) {
            Proto80400326 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80400326)) as Proto80400326;
            // If the score panel does not exist yet, the same setData call is queued on
            // FrameTimerManager with arguments 30 and 1 instead of being applied now.
            if (FactionVsScorePanel.instance != null)
                FactionVsScorePanel.instance.setData(msg);
            else
                FrameTimerManager.getInstance().add(30, 1, () => FactionVsScorePanel.instance.setData(msg));
        }

        void onResourceUpdate(object data) {
            Proto80400325 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80400325)) as Proto80400325;
            // The panel is created on demand under MainPanel.topMiddle, and the setData call below
            // relies on instance being set by that creation.
            if (FactionVsInfoPanel.instance == null)
                UICreate.create<FactionVsInfoPanel>(MainPanel.topMiddle, 230, -65.0f, 0.0f);
            FactionVsInfoPanel.instance.setData(msg);
        }

        void onResourceChange(object data) {
            Proto80400323 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80400323)) as Proto80400323;
            if (FactionVsInfoPanel.instance == null)
                UICreate.create<FactionVsInfoPanel>(MainPanel.topMiddle, 230, -65.0f, 0.0f);
            FactionVsInfoPanel.instance.changeBody(msg);
        }

        void onResourceOccupy(object data) {
            Proto80400322 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80400322)) as Proto80400322;
            ThingPlayer player = ThingUtil.getThingById(msg.id);
            // Unlike update and change, occupy does not create the panel: the message is ignored
            // when no panel exists.
            if (FactionVsInfoPanel.instance != null)
                FactionVsInfoPanel.instance.occupy(msg);
        }

        void onRequestPromp(object data) {
            Proto80101501 msg = MsgUtil.unSerialize(((ByteCode)data).getBody(), typeof(Proto80101501)) as Proto80101501;
            Hashtable temp = new Hashtable();
            temp["type"] = 2;
            TeamUtil.iconList.Add(temp);
            IconVo vo = new IconVo();
            vo.type = IconPanel.ICON_TEAM;
            vo.data = msg;
            vo.isRemove = false;
            AppFacade.getInstance().SendNotification("sShowIcon", vo);
        }

        public void enter() {
            BaseCmd cmd = new BaseCmd(10401705);
            con.sendMsg(cmd);
        }
        /// <summary>
        /// Every key is read through ToString and then parsed, so a missing key throws
        /// NullReferenceException and a non-numeric value throws FormatException; for example
        /// set["num"] = "100" gives amount 100.
        /// </summary>
        public void bid(Hashtable set) {
            Proto11400012 cmd = new Proto11400012();
            cmd.turn = int.Parse(set["turn"].ToString());
            cmd.amount = int.Parse(set["num"].ToString());
            cmd.pos = int.Parse(set["bidIndex"].ToString());
            // league takes the faction id as a long, while zone takes the area id as an int.
            cmd.league = long.Parse(set["factionId"].ToString());
            cmd.zone=int.Parse(set["areaId"].ToString());
            con.sendMsg(cmd);
        }

        public void getMyBidInfo() {
            BaseCmd cmd = new BaseCmd(10101525);
            con.sendMsg(cmd);
        }

        public void occupyRes(long id) {
            Proto10401706 cmd = new Proto10401706();
            cmd.id = id;
            con.sendMsg(cmd);
        }

        public void getMyRecord(int areaId) {
            Proto10401709 cmd = new Proto10401709();
            cmd.zone = areaId;
            con.sendMsg(cmd);
        }

        public void getMyTeamInfo() {
            BaseCmd cmd = new BaseCmd(10101501);
            con.sendMsg(cmd);
        }

        public void getSchemeList() {
            BaseCmd cmd = new BaseCmd(10401704);
            con.sendMsg(cmd);
        }
        public void getTeamInfo(long team_id) {
            Proto10101510 cmd = new Proto10101510();
            cmd.team_id = team_id;
            con.sendMsg(cmd);
        }

        public void getWorthRank(int areaId) {
            Proto10401708 cmd = new Proto10401708();
            cmd.zone = areaId;
            con.sendMsg(cmd);
        }

        public void getScoreRank() {
            BaseCmd cmd = new BaseCmd(10401707);
            con.sendMsg(cmd);
        }

        /// <summary>
        /// The argument order is area then id, but the message fields are set league first; a
        /// caller swapping the two would send the wrong zone.
        /// </summary>
        public void otherInfo(int areaId,long id) {
            Proto10401710 cmd = new Proto10401710();
            cmd.league = id;
            cmd.zone = areaId;
            con.sendMsg(cmd);
        }
    }
}
