/*
 * Handles the network side of the 向阳光进发 activity. The constructor takes the "default" connection
 * and binds a handler to each of eight server message codes. The s-prefixed methods build request
 * commands and send them on that connection. The handlers unpack each reply into the static fields
 * of TowardsWelkinVO, then raise PureMVC notifications for the windows and mediators to read.
 * Player flags are also written on scene and local player data: 1 for defenders, 0 for attackers,
 * and 1 or 2 for the local player depending on whether it is attacking.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 向阳光进发Proxy
/// </summary>
public class TowardsWelkinProxy : Proxy
{
    /// <summary>
    /// Registered proxy name, passed to the base constructor so the facade can look this proxy up.
    /// </summary>
    public static string NAME = "TowardsWelkinProxy";
    /// <summary>
    /// Connection used by every send method; it is fetched once in the constructor.
    /// </summary>
    private IConnection con;

    /// <summary>
    /// 进攻者唯一标识
    /// </summary>
    private List<long> attackId;

    /// <summary>
    /// 防守者唯一标识
    /// </summary>
    private List<long> defenceId;

    /// <summary>
    /// Each listener gets the raw ByteCode as an object and casts it itself, so a handler bound to
    /// the wrong code would unpack the wrong proto type.
    /// </summary>
    public TowardsWelkinProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50401202", rEnterTowardsWelkin);
        MsgUtil.addEventListener("50401204", rGetVoteInfo);
        MsgUtil.addEventListener("50401205", rGetRankingInfo);
        MsgUtil.addEventListener("80401201", UpdateAttackerInfo);
        MsgUtil.addEventListener("80401202", UpdateMyStatue);
        MsgUtil.addEventListener("50401206",rAskWatch);
        MsgUtil.addEventListener("80401203",TimeNotices);
        MsgUtil.addEventListener("80401204",SuccessPrompt);
    }

    /// <summary>
    /// 发送进入活动
    /// </summary>
    internal void sEnterTowardsWelkin()
    {
        // A bare BaseCmd carries only the command code; entering needs no payload.
        BaseCmd _Cmd = new BaseCmd(10401202);
        con.sendMsg<BaseCmd>(_Cmd);
    }

    private void rEnterTowardsWelkin(object bc)
    {
        // The activity menu is closed before the error code is checked, so it closes whether entry
        // succeeds or fails.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", -1, ModuleParam.ACTION_CLOSE, null));
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
        }
    }

    /// <summary>
    /// 发送竞猜
    /// </summary>
    /// <param name="bc"></param>
    public void sVote(object bc)
    {
        // Convert.ToInt64 and Convert.ToInt32 accept any convertible boxed value, so attacker,
        // whichSide and money may be ints, longs or numeric strings; a missing key converts from
        // null to 0, but a null Hashtable throws at the indexer.
        Hashtable data = bc as Hashtable;
        Proto11402001 _Cmd = new Proto11402001();
        _Cmd.attacker = Convert.ToInt64(data["attacker"]);
        _Cmd.left_or_right = Convert.ToInt32(data["whichSide"]);
        _Cmd.stake = Convert.ToInt32(data["money"]);
        con.sendMsg<Proto11402001>(_Cmd);
    }

    /// <summary>
    /// 获取竞猜相关信息
    /// </summary>
    /// <param name="bc"></param>
    public void sGetVoteInfo(object bc)
    {
        Proto10401204 _Cmd = new Proto10401204();
        Hashtable data = bc as Hashtable;
        // Unlike sVote, these are direct unboxing casts: id must be boxed as a long and isClose as
        // an int, or an InvalidCastException is thrown, and a missing key throws a
        // NullReferenceException.
        _Cmd.attacker = (long)data["id"];
        _Cmd.is_close = (int)data["isClose"];
        con.sendMsg<Proto10401204>(_Cmd);
    }

    /// <summary>
    /// Builds a VoteData from the reply: the attacker's profile and visible gear, one UsData per
    /// defender, and the vote and watch flags. It stores the result in TowardsWelkinVO.data and
    /// raises r_GetVotePanelInfo. On failure the betting window is closed instead.
    /// </summary>
    private void rGetVoteInfo(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50401204 _Proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401204)) as Proto50401204;
            VoteData _data = new VoteData();
            _data.attackId = _Proto.attacker_id;
            _data.attackMoney = _Proto.attacker_stake;
            _data.defenceMoney = _Proto.defencer_stake;
            _data.myMoney = _Proto.self_stake;
            UsData _Data = new UsData();
            _Data.roleId = _Proto.attacker_info.role_id;
            _Data.kind = AnKind.USER;
            _Data.nickname = _Proto.attacker_info.role_name;
            _Data.career = _Proto.attacker_info.role_career;
            _Data.category = "roles";
            _Data.srcCid = AnUtil.getUserCId(_Data.career, _Data.gender);
            _Data.attack = _Proto.attacker_info.role_force;
            _Data.vipType = _Proto.attacker_info.vip_type;
            _Data.lvl = _Proto.attacker_info.role_level;

            // Shape is optional; each slot whose id is 0 is skipped, so equipList and fashionList
            // only get keys for slots the server filled.
            if (_Proto.attacker_shape != null)
            {
                if (_Proto.attacker_shape.clothes != 0)
                {
                    EquipVO _equip = new EquipVO();
                    // getInstanceEquipVo takes the item id as a string, and its return value
                    // replaces the fresh EquipVO.
                    _equip = _equip.getInstanceEquipVo(_equip, _Proto.attacker_shape.clothes.ToString());
                    _Data.equipList.Add(ToolUtil.PART_CLOTH, _equip);
                }
                if (_Proto.attacker_shape.weapon != 0)
                {
                    EquipVO _equip = new EquipVO();
                    _equip = _equip.getInstanceEquipVo(_equip, _Proto.attacker_shape.weapon.ToString());
                    _Data.equipList.Add(ToolUtil.PART_WEAPON, _equip);
                }
                if (_Proto.attacker_shape.fashion_clothes != 0)
                {
                    EquipVO _equip = new EquipVO();
                    _equip = _equip.getInstanceEquipVo(_equip, _Proto.attacker_shape.fashion_clothes.ToString());
                    _Data.fashionList.Add(ToolUtil.PART_CLOTH, _equip);
                }
                if (_Proto.attacker_shape.fashion_weapon != 0)
                {
                    EquipVO _equip = new EquipVO();
                    _equip = _equip.getInstanceEquipVo(_equip, _Proto.attacker_shape.fashion_weapon.ToString());
                    _Data.fashionList.Add(ToolUtil.PART_WEAPON, _equip);
                }
            }
            _data.attackData = _Data;

            _data.defenceDataList = new System.Collections.Generic.List<UsData>();
            // defenceId is rebuilt on every reply, so it holds only the defenders of the attacker
            // this reply describes.
            defenceId = new System.Collections.Generic.List<long>();
            int _Length2 = _Proto.defencer_info_list.Count;
            for (int i = 0; i < _Length2; i++)
            {
                _Data = new UsData();
                _Data.roleId = _Proto.defencer_info_list[i].role_id;
                defenceId.Add(_Proto.defencer_info_list[i].role_id);
                _Data.category = "roles";
                _Data.nickname = _Proto.defencer_info_list[i].role_name;
                _Data.career = _Proto.defencer_info_list[i].role_career;
                _Data.srcCid = AnUtil.getUserCId(_Data.career, _Data.gender);
                _Data.attack = _Proto.defencer_info_list[i].role_force;
                _Data.lvl = _Proto.defencer_info_list[i].role_level;
                _data.defenceDataList.Add(_Data);
            }
            // Scene players whose roleId is one of these defenders get flag 1; every other player
            // keeps its current flag.
            foreach (ThingPlayer thing in ThingUtil.playerDic().Values)
            {
                if (defenceId.Contains(thing.data.roleId))
                    thing.data.flag = 1;
            }

            // Any non-zero server flag becomes true.
            _data.isCanVote = (_Proto.bet_flag != 0) ? true : false;
            _data.isCanWatch = (_Proto.watch_flag != 0) ? true : false;
            _data.state = _Proto.state;
            _data.attackIdList = _Proto.attacker_id_list;
            _data.leftTime = _Proto.time_left;
            TowardsWelkinVO.data = _data;
            // voteCount comes straight from the reply's current defender count, separate from the
            // VoteData object.
            TowardsWelkinVO.voteCount = _Proto.curr_defencer_num;

            // Raised only after both statics are set, so listeners read a complete VoteData.
            AppFacade.getInstance().SendNotification("r_GetVotePanelInfo");
        }
        else
        {
            // On any error code the betting window is closed; no message is shown here.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, ModuleParam.ACTION_CLOSE, null));
        }
    }

    /// <summary>
    /// 更新进攻人信息
    /// </summary>
    /// <param name="bc"></param>
    private void UpdateAttackerInfo(object bc)
    {
        // A server push that replaces TowardsWelkinVO.attackInfoList and the local attackId list
        // wholesale, then derives the player flags and isFighting from the new list.
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401201 _Proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401201)) as Proto80401201;
            int _Length = _Proto.attackers.Count;
            TowardsWelkinVO.attackInfoList = new List<AttackInfo>();
            attackId = new List<long>();
            for (int i = 0; i < _Length; i++)
            {
                AttackInfo _attackInfo = new AttackInfo();
                _attackInfo.order = _Proto.attackers[i].order;
                _attackInfo.id = _Proto.attackers[i].role_id;
                attackId.Add(_Proto.attackers[i].role_id);
                _attackInfo.name = _Proto.attackers[i].role_name;
                _attackInfo.state = _Proto.attackers[i].status;
                TowardsWelkinVO.attackInfoList.Add(_attackInfo);
            }
            // The local player's flag is 1 if it is anywhere in the attacker list, otherwise 2.
            if (attackId.Contains(PlayerData.getInstance().data.roleId))
                PlayerData.getInstance().data.flag = 1;
            else
                PlayerData.getInstance().data.flag = 2;
            // defenceCount is stored before the info panel refreshes. The refresh happens only if
            // a panel instance exists, and it runs before isFighting is recomputed below.
            TowardsWelkinVO.defenceCount = _Proto.defencer_num;
            if (TowardsWelkinInfoPanel.instance != null)
                TowardsWelkinInfoPanel.instance.UpdateInfo();

            // isFighting is true when at least one attacker has status 2. For example, statuses
            // [1, 2, 0] stop the scan at index 1 with true, while an empty list leaves it false.
            TowardsWelkinVO.isFighting = false;
            for (int i = 0; i < _Length; i++)
            {
                if (_Proto.attackers[i].status == 2)
                {
                    TowardsWelkinVO.isFighting = true;
                    break;
                }
            }
            // Scene players who are attackers get flag 0, overriding any flag 1 an earlier
            // vote-info reply set for the same id.
            foreach (ThingPlayer thing in ThingUtil.playerDic().Values)
            {
                if (attackId.Contains(thing.data.roleId))
                    thing.data.flag = 0;
            }

            //如果开打 去掉投注页面
            Hashtable _hashtable = new Hashtable();
            // The pair id 0L and isClose 1 matches what TowardsWelkinWindow.destroy sends. The id
            // is boxed as a long so a direct long cast on it succeeds.
            _hashtable["id"] = 0L;
            _hashtable["isClose"] = 1;
            AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", _hashtable);
        }
    }

    /// <summary>
    /// 获取排名信息
    /// </summary>
    internal void sGetRankingInfo()
    {
        // A bare command again; the ranking request has no payload.
        BaseCmd _Cmd = new BaseCmd(10401205);
        con.sendMsg<BaseCmd>(_Cmd);
    }

    /// <summary>
    /// 接收排名信息
    /// </summary>
    /// <param name="bc"></param>
    private void rGetRankingInfo(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50401205 _Proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50401205)) as Proto50401205;
            int _Length = _Proto.rank_info.Count;
            // The ranking list is rebuilt on each reply, and rows keep the order the server sent.
            TowardsWelkinVO.rankingData = new List<object>();
            for (int i = 0; i < _Length; i++)
            {
                ProtoCQRank _Data = _Proto.rank_info[i];
                RankingData data = new RankingData();
                data.rank = _Data.rank;
                data.id = _Data.role_id;
                data.name = _Data.role_name;
                data.score = _Data.score;
                data.time = _Data.fight_time;
                TowardsWelkinVO.rankingData.Add(data);
                // myRank is the row whose rank equals self_rank. If no row matches, myRank keeps
                // its previous static value, which may be null.
                if (data.rank == _Proto.self_rank)
                    TowardsWelkinVO.myRank = data;
            }

            // Raised after the list and myRank are set; TowardsWelkinRankMediator answers it by
            // redrawing the ranking window.
            AppFacade.getInstance().SendNotification("r_GetWelkinRankInfo");
        }
    }

    /// <summary>
    /// 更新自身战斗状态
    /// </summary>
    /// <param name="bc"></param>
    private void UpdateMyStatue(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401202 _Proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401202)) as Proto80401202;
            // myStatue starts at -1 in TowardsWelkinVO until the first push arrives.
            TowardsWelkinVO.myStatue = _Proto.state;

            FubenTypeVo _vo = new FubenTypeVo();
            // State 2 gives exit state 6 and closes both the betting and ranking windows; any
            // other state gives exit state 5 and closes nothing. Both cases use panel index 1.
            if (TowardsWelkinVO.myStatue == 2)
            {
                _vo.fubenExitState = 6;
                _vo.showFuBenPanelIndex = 1;//exitButton1
                //打开投票 界面
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, ModuleParam.ACTION_CLOSE, null));
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinRankWin", 0, ModuleParam.ACTION_CLOSE, null));
            }
            else
            {
                _vo.fubenExitState = 5;
                _vo.showFuBenPanelIndex = 1;//exitButton1
            }
            // The same FubenTypeVo is sent in either case, so fubenButton listeners see the chosen
            // exit state.
            AppFacade.getInstance().SendNotification("fubenButton", _vo);
        }
    }

    /// <summary>
    /// 是否允许观战
    /// </summary>
    public void SAskWatch(object bc)
    {
        // Same direct unboxing as sGetVoteInfo: id must be a boxed long and type a boxed int.
        Proto10401206 _Cmd = new Proto10401206();
        Hashtable data = bc as Hashtable;
        _Cmd.target_id = (long)data["id"];
        _Cmd.type = (int)data["type"];
        con.sendMsg<Proto10401206>(_Cmd);

    }

    private void rAskWatch(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {

        }
    }

    /// <summary>
    /// Packs the notice type into obj_id and its time into obj_value of a new ProtoPairObj,
    /// replacing the previous notice. It then raises TWTimeNotices so listeners can read
    /// TowardsWelkinVO.timeNotices.
    /// </summary>
    private void TimeNotices(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401203 _Proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401203)) as Proto80401203;
            TowardsWelkinVO.timeNotices = new ProtoPairObj();
            TowardsWelkinVO.timeNotices.obj_id = _Proto.type;
            TowardsWelkinVO.timeNotices.obj_value = _Proto.time;
            AppFacade.getInstance().SendNotification("TWTimeNotices");

        }
    }

    private void SuccessPrompt(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401204 _Proto =  MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401204)) as Proto80401204;
            // Dispatches on the pushed type; a type other than 1 to 4 shows nothing.
            switch (_Proto.type)
            {
                case 1: //活动未开启
                    AppFacade.getInstance().SendNotification("CantOpenActivity");
                    break;
                case 2: //活动已结束
                    TWEndWindow.getInstance().show();
                    break;
                case 3: //成功击杀
                    // Type 3 picks one of four texts: 106906 or 106907 when the local player is
                    // the attacker, 106908 or 106909 otherwise, using the second of each pair when
                    // value is non-zero.
                    if (_Proto.attacker_id == PlayerData.getInstance().data.roleId)
                    {
                        if (_Proto.value == 0)
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106906), null, "", null, 0, true, 30, 340, 200, null);
                        else
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106907), null, "", null, 0, true, 30, 340, 200, null);
                    }
                    else
                    {
                        if (_Proto.value == 0)
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106908), null, "", null, 0, true, 30, 340, 200, null);
                        else
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106909), null, "", null, 0, true, 30, 340, 200, null);
                    }
                    break;
                case 4: //取得胜利
                    // Type 4 formats value into text 106910. Unlike the type 3 alerts, it passes
                    // false as the sixth argument and uses a larger 400 by 250 size.
                    MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(106910),_Proto.value), null, "", null, 0, false, 30, 400, 250, null);
                    break;
            }

        }
    }
}
