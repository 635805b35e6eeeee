/*
 * Translates server push messages about the scene and combat into client state: the constructor
 * binds each message id to a private handler, and each handler decodes the ByteCode body into its
 * Proto type with MsgUtil.unSerialize. Entry messages build UsData, PetData, AnData or
 * DropItemData records and hand them to ThingUtil; later messages look things up by id, and many
 * handlers skip ids that are not in the scene. Results flow into ThingUtil, PlayerData,
 * EffectManager, FightPlay, UI singletons or PureMVC notifications. Appearance changes are
 * deferred through changeBody, while collectPlayer, the static light flag and the static role_id
 * carry state between calls, and ThingUtil.isWatchStatue, set by WatchingStatue, changes how move
 * messages for the local role are treated.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;

using System.Collections;
using Proto;
using System.Collections.Generic;
using ProtoBuf;

namespace AssemblyCSharp
{
class ThingProxy : Proxy
{
    /// <summary>
    /// Handed to the base Proxy constructor as this proxy's name.
    /// </summary>
    public static String NAME = "ThingProxy";

    /// <summary>
    /// Raised by onLightning when the lightning effect lands on the local role; this class never
    /// sets it back to false.
    /// </summary>
    public static bool light = false;

    /// <summary>
    /// Player whose gather animation is waiting to start, written by onUpdateCollectState and read
    /// by DelaySetCollection on later frames. Only one player is held, so a second start message
    /// replaces the first before its delayed action runs.
    /// </summary>
    private ThingPlayer collectPlayer = null;

    /// <summary>
    /// Binds each server message id to its handler through MsgUtil. Every handler takes the raw
    /// message as object and casts it to ByteCode, so the id and the Proto type decoded inside the
    /// handler must belong together; pairing an id with the wrong handler would decode the body as
    /// the wrong message type.
    /// </summary>
    public ThingProxy()
        : base(NAME)
    {
        #region 大地气泡之类
        MsgUtil.addEventListener("80400102", otherUserEnter);
        MsgUtil.addEventListener("80400104", thingDisappear);
        MsgUtil.addEventListener("80400105", thingMoveHandler);
        MsgUtil.addEventListener("80400111", monsterEnter);
        MsgUtil.addEventListener("80400201", activeFightPlay);
        MsgUtil.addEventListener("80400202", onUpdateFightInfo);
        MsgUtil.addEventListener("80400208", onUserInfoUpdate);
        MsgUtil.addEventListener("80400206", rUpdateForce);
        MsgUtil.addEventListener("80400112", onDropItem);
        MsgUtil.addEventListener("80400103", petEnter);
        MsgUtil.addEventListener("80400108", myPetEnter);
        MsgUtil.addEventListener("80400203", onFightBuf);
        MsgUtil.addEventListener("80400106", onEffectAppear);
        MsgUtil.addEventListener("80400107", onEffectDisappear);
        MsgUtil.addEventListener("80400210", onPlayerJump);
        MsgUtil.addEventListener("80400113", onCancelSkill);
        MsgUtil.addEventListener("80400114", onSkillToBuff);
        MsgUtil.addEventListener("80400205", onRemoveFightBuf);
        MsgUtil.addEventListener("80400207", onAddFightBuf);
        MsgUtil.addEventListener("80400213", onShowBossSkillBar);
        MsgUtil.addEventListener("80400214", onPlayerSlide);
        MsgUtil.addEventListener("80400216", onTipsMessage);
        MsgUtil.addEventListener("80400217", bloodPoolInfo);
        MsgUtil.addEventListener("80400218", onHideBossSkillBar);
        MsgUtil.addEventListener("80400215", onUseMedicine);
        MsgUtil.addEventListener("80400602", onRecovery);
        MsgUtil.addEventListener("80400911", onMonsterMax);
        MsgUtil.addEventListener("80400914", onBossWuDi);        
        MsgUtil.addEventListener("81400105", onUpdateName);
        MsgUtil.addEventListener("80400220", onOtherAttacked);
        MsgUtil.addEventListener("80100103", onUpdatePet);
        MsgUtil.addEventListener("80400915", onLastFight);//最后一击
        MsgUtil.addEventListener("80400222", WatchingStatue);//是否开启观战状态
        MsgUtil.addEventListener("80400907", onSafeAreaAppear);//仙王电能表安全区域
        MsgUtil.addEventListener("80401301", UpdateWing);//更新翅膀
        MsgUtil.addEventListener("80400223", OnWingSkill);//更新翅膀技能
        MsgUtil.addEventListener("80401102", onUserKilled);//玩家死亡
        MsgUtil.addEventListener("80400232", onUserDropThing);//玩家死亡掉落物品列表
        MsgUtil.addEventListener("80401103", onKillUser);//击杀玩家通知
        MsgUtil.addEventListener("80400375", onBeAttacted);//被别人攻击(主角受击，npc线就会转向主角)
        MsgUtil.addEventListener("80400376", onLightning);//51雷劫
        MsgUtil.addEventListener("80400225", onUserRushing);//冲撞
        MsgUtil.addEventListener("80400320", onUpdateCollectState);//更新采集状态，10155
        MsgUtil.addEventListener("80400229", onKillShow);//赛事杀人判定弹出的红光
        MsgUtil.addEventListener("80400230", onUseAllMedician);//使用全部药品
        MsgUtil.addEventListener("80400231", onDropInDead);//死亡时物品下落的声音
        MsgUtil.addEventListener("80400233", onNearPlayerUpdate);//靠近自己的玩家信息

        MsgUtil.addEventListener("80400234", onSpeakLabel);//玩家说的话
        MsgUtil.addEventListener("80400235", onShowHideBoss);//消失和显示特定角色名字
        MsgUtil.addEventListener("80400383", onBeAttactedTip);//被攻击提示

        MsgUtil.addEventListener("50401403", onCanCollect);//采集

        MsgUtil.addEventListener("80400927", ShowImageAlert);//水晶传送警报

        MsgUtil.addEventListener("80400237", AddBossBuff);//bossBuff添加

        MsgUtil.addEventListener("80400238", RemoveBossBuff);//bossBuff移除
        #endregion
    }

    /// <summary>
    /// Shows a new-player tip window for the item used in bulk, keyed by the item id as text. It
    /// does nothing on an error code or while the current scene id is "60100", the same scene in
    /// which rUpdateForce suppresses level-up effects.
    /// </summary>
    private void onUseAllMedician(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS && MapConfig.currSceneId != "60100")
        {
            Proto80400230 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400230)) as Proto80400230;
            NewBieTips.Instance.showWindow(proto.item_id.ToString(), LanUtil.getValue(110438));
        }

    }
    /// <summary>
    /// 观战状态
    /// </summary>
    /// <param name="bc"></param>
    private void WatchingStatue(object bc)
    {
        // Any nonzero state turns watch mode on. The flag is written before the notifications go
        // out and before ThingUtil.SetWatchingStatue runs, so those listeners and
        // thingMoveHandler, which stops ignoring moves of the local role while watching, all see
        // the new value.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400222 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400222)) as Proto80400222;
            ThingUtil.isWatchStatue = !(proto.state == 0);

            if (ThingUtil.isWatchStatue)
            {
                // Entering watch mode sends exit state 4 to the dungeon button and hook icon state
                // 0; leaving sends exit state 5 and hook icon state 4. Both branches use panel
                // index 1.
                FubenTypeVo vo = new FubenTypeVo();
                vo.fubenExitState = 4;
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("TowardsWelkinWatchingStatue", true);
                AppFacade.getInstance().SendNotification("hookIconState", 0);
                
            }
            else
            {
                FubenTypeVo vo = new FubenTypeVo();
                vo.fubenExitState = 5;
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("TowardsWelkinWatchingStatue", false);
                AppFacade.getInstance().SendNotification("hookIconState", 4);
            }
            // Runs after either branch, once the flag already holds the new state.
            ThingUtil.SetWatchingStatue();
        }

    }

    /// <summary>
    /// 击杀玩家通知
    /// </summary>
    /// <param name="bc"></param>
    private void onKillUser(object bc)
    {
        // Unlike most handlers here, no error code is checked before decoding. It shows a kill
        // notice with the victim's name, spawns a ZhanIcon on the window UI root and, only while
        // ShuShanInfoPanel exists, animates the victim's head by bekilled_id.
        Proto80401103 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401103)) as Proto80401103;
        OperateAlert.getInstance().show(string.Format(LanUtil.getValue(107605), proto.bekilled_name));
        UICreate.create<ZhanIcon>(DataUtils.getWindowUIGo, 0f, 0f, 0f);

        if (ShuShanInfoPanel.instance != null)
        {
            ShuShanInfoPanel.instance.FlyPlayerHead(proto.bekilled_id);
        }
    }

    //比别人攻击
    private void onBeAttacted(object bc)
    {
        // Warns the local player with an alert naming the attacker and a danger effect pinned at y
        // 0 and stretched horizontally to the screen width in pixels. It also records the attacker
        // in FightConfig.lastAttackerId, the same field activeFightPlay writes when the local role
        // is hit.
        Proto80400375 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400375)) as Proto80400375;
        OperateAlert.getInstance().show(string.Format(LanUtil.getValue(107606), proto.attackor));
        EffectAlert eff = EffectAlert.show("GUI_weiXian");
        eff.y = 0;
        eff.scale = new Vector3(Screen.width, 1, 1);
        FightConfig.lastAttackerId = proto.attackor_id;
    }

    private void onBeAttactedTip(object bc)
    {
        Proto80400383 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400383)) as Proto80400383;
        // Reuses the single AttackedAlert when one exists; otherwise it creates it under the main
        // UI root with the first message, so later messages only update its data.
        if (AttackedAlert.instance == null) UICreate.create<AttackedAlert>(DataUtils.getMainUIGo, 0f, 0f, 0f).setData(proto);
        else AttackedAlert.instance.setData(proto);
    }

    private void onLightning(object bc)
    {
        // The lightning action effect plays only if the struck role is in the scene; when that
        // role is the local one, the static light flag is raised as well. A missing role leaves
        // both untouched.
        Proto80400376 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400376)) as Proto80400376;
        ThingPlayer thing = ThingUtil.getThingById(proto.role_id);
        if (thing != null)
        {
            EffectManager.getInstance().playActionEffect(thing, "skill_leiJie");
            if (proto.role_id == PlayerData.getInstance().data.roleId) light = true;
        }
    }


    //玩家死亡
    private void onUserKilled(object bc)
    {
        // With the death window open the data is applied at once; otherwise the message is kept in
        // the static PlayerDeadWindow3.killedData field.
        Proto80401102 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401102)) as Proto80401102;
        if (PlayerDeadWindow3.instance != null) PlayerDeadWindow3.instance.setKilledData(proto);
        else PlayerDeadWindow3.killedData = proto;
    }

    //掉落物品列表
    private void onUserDropThing(object bc)
    {
        // Same open-or-store pattern as onUserKilled, but an empty item list is ignored entirely,
        // so a previously stored dropData is left as it was.
        Proto80400232 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400232)) as Proto80400232;
        if (proto.item_list.Count > 0)
        {
            if (PlayerDeadWindow3.instance != null) PlayerDeadWindow3.instance.setDropData(proto);
            else PlayerDeadWindow3.dropData = proto;
        }
    }

    /**
     * 更新伙伴
     * 
     * @param bc
     */
    private void onUpdatePet(object bc)
    {
        // Only update_type 0 is acted on: the old beast id is swapped for the new one under the
        // given master across all other scene things. Any other type, and any error code, is
        // dropped.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80100103 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80100103)) as Proto80100103;
            int updateType = proto.update_type;
            switch (updateType)
            {
                case 0:				// 客户端定义代表骑乘中
                    long oldPet = proto.beast_id;
                    long newPet = proto.new_beast_id;
                    long petMaster = proto.master_id;
                    ThingUtil.getAllOtherThingPlayer().changePetId(oldPet, newPet, petMaster);
                    break;
                default:
                    break;
            }
        }
    }

    /**
     * 使用药品
     */
    private void onUseMedicine(object bc)
    {

        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
        }
    }

    /**
    * 治疗
    */
    private void onRecovery(object bc)
    {
        // Refreshes the given master's pet to the given beast id through ThingUtil; no error code
        // is checked.
        Proto80400602 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400602)) as Proto80400602;
        long petMaster = proto.master_id;
        long petId = proto.beast_id;
        ThingUtil.updateUserPet(petMaster, petId);
    }

    /**
     * 血量改变
     */
    private void bloodPoolInfo(object bc)
    {
        // Copies current and maximum blood into a BloodPoolData and broadcasts it as the
        // Get_bloodPoolInfo notification; the proxy keeps no copy.
        Proto80400217 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400217)) as Proto80400217;
        BloodPoolData data = new BloodPoolData();
        data.currentHp = proto.cur_blood;
        data.MaxHp = proto.max_blood;
        AppFacade.getInstance().SendNotification("Get_bloodPoolInfo", data);
    }

    private void myPetEnter(object bc)
    {

    }

    private void petEnter(object bc)
    {
        // Builds a PetData for a pet that came into view and hands it to ThingUtil.addPet.
        Proto80400103 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400103)) as Proto80400103;
        PetData data = new PetData();
        data.roleId = proto.beast_id;
        data.cid = proto.beast_sort.ToString();
        // The model id is read from the pet config at path "<beast_sort>.modelID"; for beast_sort
        // 12 the path is "12.modelID".
        data.srcCid = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), data.cid + ".modelID");
        data.nickname = proto.beast_name;
        data.kind = AnKind.PET;
        data.category = "mounts";
        data.px = proto.pixel_x;
        data.ability = proto.ability;
        data.growth_lvl = proto.growth_lvl;
        data.py = proto.pixel_y;
        // lvl repeats growth_lvl, so both fields hold the same number.
        data.lvl = proto.growth_lvl;
        // Speeds arrive scaled by 100: beast_speed 250 becomes 2.5.
        data.spd = proto.beast_speed / 100.0;
        data.space_id = proto.space_id;
        data.evolve_lvl = proto.evolve_lvl;
        data.ownerId = proto.master_id;
        // self is set here only for pets owned by the local role; any other pet keeps PetData's
        // default.
        if (data.ownerId == PlayerData.getInstance().data.roleId)
        {
            data.self = true;
        }
        ThingUtil.addPet(data);
    }

    /**
     * 进入视野方案2：其他玩家角色进入视野
     */
    private void otherUserEnter(object bc)
    {
        // Maps a role-entered-view message onto a new UsData, fills fashion, equipment, title and
        // mount entries from the non-zero ids, and adds the result to the scene unless it is the
        // local role.
        Proto80400102 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400102)) as Proto80400102;
        UsData data = new UsData();
        data.roleId = proto.role_id;
        data.nickname = proto.name;
        data.lvl = proto.level;
        data.gender = proto.sex;
        data.career = proto.career;
        data.sceneId = proto.scene_id;
        data.serverId = proto.server_id;
        data.serverPrev = proto.server_prev;
        data.px = proto.pixel_x;
        data.py = proto.pixel_y;
        data.dir = proto.toward;
        data.hp = proto.blood;
        data.maxHp = proto.max_blood;
        data.mp = proto.magic;
        data.vipType = proto.vip_type;
        data.maxMp = proto.max_magic;
        data.factionVo.name = proto.league_name;
        data.pk_state = proto.pk_state;
        data.spd = proto.speed / 100.0;
        data.fight_state = proto.fight_state;
        data.factionVo.index = proto.league_id;
        data.category = "roles";
        data.kind = AnKind.USER;
        data.onLine = proto.is_copy;
        data.petId = proto.beast_id;
        data.wingId = proto.wing_id;
        data.wingLvl = proto.wing_level;
        data.space_id = proto.space_id;
        data.colorId = proto.name_color;
        data.skillBuffIcon = proto.skill_buff_id;
        // Gathering is on only when gather_state is exactly 1.
        data.isCollecting = proto.gather_state == 1;
        data.repelled = false;
        data.talismanId = proto.mw_id;
        // Rank levels are grouped in tens: mw_rank_level 0 to 9 gives grade 1 and 25 gives grade
        // 3. Case 13 of onUserInfoUpdate uses the same formula.
        data.talismanGrade = proto.mw_rank_level / 10 + 1;
        data.allIntensifyLvl = proto.equip_refine_view_index;
        //宝飞相关数据2013.07.25
        data.masterpiece = proto.fairy_act;
        data.spoorId = proto.spoor_id;
        data.soulId = proto.sou_weapon;
        data.clothId = proto.cloth_shape;
        // A fresh EquipVO is made before each slot, so a slot whose id is 0 never reuses the
        // object filled for the previous slot; an id of 0 simply leaves that slot out of its list.
        EquipVO equipVo = new EquipVO();
        if (proto.fashion_clothes != 0)
        {
            equipVo = equipVo.getInstanceEquipVo(equipVo, proto.fashion_clothes.ToString());
            data.fashionList.Add(ToolUtil.PART_CLOTH, equipVo);
            // The special case compares against a string built from the gender: for gender 1 it is
            // "103021007", which then sets cloth srcCid "10105" and the role material "10104_256".
            if (proto.fashion_clothes.ToString() == "10302" + data.gender + "007") //鬼萝莉服装特殊处理
            {
                data.fashionList[ToolUtil.PART_CLOTH].srcCid = data.gender + "0105";
                data.material = data.gender + "0104_256";
            }
        }
        equipVo = new EquipVO();
        if (proto.fashion_weapon != 0)
        {
            equipVo = equipVo.getInstanceEquipVo(equipVo, proto.fashion_weapon.ToString());
            data.fashionList.Add(ToolUtil.PART_WEAPON, equipVo);
            // The weapon variant compares with "10311" plus gender plus "007" and writes srcCid
            // and material onto the weapon entry rather than the role: gender 1 gives
            // "weapon_11105" and "11104_128".
            if (proto.fashion_weapon.ToString() == "10311" + data.gender + "007") //鬼萝莉武器特殊处理
            {
                data.fashionList[ToolUtil.PART_WEAPON].srcCid = "weapon_" + data.gender + "1105";
                data.fashionList[ToolUtil.PART_WEAPON].material = data.gender + "1104_128";
            }
        }
        equipVo = new EquipVO();
        if (proto.clothes_id != 0)
        {
            equipVo = equipVo.getInstanceEquipVo(equipVo, proto.clothes_id.ToString());
            data.equipList.Add(ToolUtil.PART_CLOTH, equipVo);
        }
        equipVo = new EquipVO();
        if (proto.weapon_id != 0)
        {
            equipVo = equipVo.getInstanceEquipVo(equipVo, proto.weapon_id.ToString());
            equipVo.intensifyLevel = proto.weapon_lvl;
            data.equipList.Add(ToolUtil.PART_WEAPON, equipVo);
        }
        if (proto.cur_label != 0)
        {
            TitleVo titleVo = new TitleVo();
            titleVo.id = proto.cur_label;
            titleVo.index = 1;
            titleVo.type = 1;
            data.titleList.Add(ToolUtil.PART_TITLE, titleVo);
        }
        // The base body model comes from career and gender alone; fashion and equipment stay in
        // their own lists.
        data.srcCid = AnUtil.getUserCId(data.career, data.gender);
        // A mount is attached only when mount_sort is positive, with its sort number as text for
        // srcCid.
        if (proto.mount_sort > 0)
        {
            MountsData mountsData = new MountsData();
            mountsData.srcCid = proto.mount_sort.ToString();
            mountsData.kind = AnKind.MOUNTS;
            mountsData.lvl = proto.mount_lvl;
            data.mountsData = mountsData;
        }
        data.camp_id = proto.camp_id;
        // The local role is skipped, so this broadcast never replaces the local role's own UsData.
        if (data.roleId != PlayerData.getInstance().data.roleId)//不添加主角
            ThingUtil.addUser(data);
    }

    private void thingDisappear(object bc)
    {
        // The local role is never removed here. Drop items are disposed through their own dispose;
        // every other id, including one not in the scene, goes to ThingUtil.removeThing.
        Proto80400104 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400104)) as Proto80400104;
        long roleId = proto.mover_id;
        if (roleId != PlayerData.getInstance().data.roleId)
        {
            if (ThingUtil.getThingById(roleId) is DropItemThing) ThingUtil.getThingById(roleId).dispose();
            else ThingUtil.removeThing(roleId);
        }
    }

    private void thingMoveHandler(object bc)
    {
        // Moves of the local role are ignored unless watch mode is on; while watching, the local
        // role follows the server path like any other thing.
        Proto80400105 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400105)) as Proto80400105;
        long roleId = proto.mover_id;
        if (roleId.Equals(PlayerData.getInstance().data.roleId) && !ThingUtil.isWatchStatue)
        {
            return;
        }
        List<ProtoCoord> stepList = proto.step_list;
        // Each step becomes a Vector2 in pixel coordinates, kept in the order received, and
        // ThingUtil.thingMove gets this list with the facing.
        System.Collections.ArrayList pathList = new System.Collections.ArrayList();
        for (int i = 0; i < stepList.Count; i++)
        {
            Vector2 point = new Vector2();
            point.x = stepList[i].pixel_x;
            point.y = stepList[i].pixel_y;
            pathList.Add(point);
        }
        int dir = proto.toward; //方向
        long arriveTick = proto.arrive_tick;
        ThingUtil.thingMove(roleId, pathList, dir);
        //同时更新附近玩家位置
        int nearFriendLen = PlayerData.getInstance().data.friendList.nearList.Count;
        for (int i = 0; i < nearFriendLen; i++)
        {
            FriendVO vo = PlayerData.getInstance().data.friendList.nearList[i] as FriendVO;
            if (vo.id == proto.mover_id)
            {
                vo.posX = (int)(((Vector2)pathList[pathList.Count - 1]).x);
                vo.posY = (int)(((Vector2)pathList[pathList.Count - 1]).y);
            }
        }
    }

    private void monsterEnter(object bc)
    {
        #region  进入视野推送

        // Builds an AnData for an AI unit entering view, overlays per-type settings from the
        // "robot" config entry keyed by ai_sort, then routes it to the flower car, NPC or animal
        // list.
        Proto80400111 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400111)) as Proto80400111;
        AnData data = new AnData();
        data.roleId = proto.ai_id;
        data.cid = proto.ai_sort.ToString();
        // Speed is scaled by 100 here too: 180 becomes 1.8.
        data.spd = proto.speed / 100.0;
        data.dir = proto.toward;
        data.hp = proto.ai_blood;
        data.fight_state = proto.fight_state;
        data.px = proto.pixel_x;
        data.py = proto.pixel_y;
        data.maxHp = proto.max_blood;
        data.bornTime = proto.born_tick;
        data.deadTime = proto.miss_tick;
        data.league_name = proto.league_name;
        data.space_id = proto.space_id;
        data.flag = proto.league_index;
        data.caller_id = proto.caller;
        data.caller_name = proto.caller_name;

        // ai_sort from 503040101 through 503040107 inclusive becomes BiaoChe; flag is written a
        // second time in that branch with the same league_index.
        if (proto.ai_sort >= 503040101 && proto.ai_sort <= 503040107)
        {
            data.kind = AnKind.BiaoChe;
            data.flag = proto.league_index;
        }
        else
            data.kind = AnKind.MONSTER;
        data.scene_id = proto.scene_id;
        object monster = ConfigManager.getInstance().getMiniJson("robot");
        object config = JsonUtil.getMiniObject(monster, data.cid);
        data.nickname = JsonUtil.getString(config, "name");
        data.lvl = JsonUtil.getInt(config, "lvl");
        data.effect = JsonUtil.getString(config, "effect");
        // When the config entry has no effect, the top-level "robot" object is searched at path
        // "<srcCid>.effect".
        if (data.effect == null)
        {
            data.effect = JsonUtil.getString(monster, data.srcCid + ".effect");
        }
        // scale is one number applied to all three axes: a config value of 1.5 gives (1.5, 1.5,
        // 1.5).
        object scaleObject = JsonUtil.getMiniObject(config, "scale");
        if (scaleObject != null) data.scale = Vector3.one * float.Parse(scaleObject.ToString());

        scaleObject = JsonUtil.getMiniObject(config, "material");
        if (scaleObject != null) data.material = scaleObject.ToString();

        scaleObject = JsonUtil.getMiniObject(config, "model_src");
        if (scaleObject != null) data.modelSrc = scaleObject.ToString();

        scaleObject = JsonUtil.getMiniObject(config, "head_src");
        if (scaleObject != null) data.headSrc = scaleObject.ToString();
        else data.headSrc = data.srcCid;

        scaleObject = JsonUtil.getMiniObject(config, "boss");
        if (scaleObject != null) data.boss = Convert.ToInt32(scaleObject);

        // For noSelect, repelled, hide_name and hurt only the key's presence counts; the value is
        // never read, so a key set to false or 0 still applies the flag.
        scaleObject = JsonUtil.getMiniObject(config, "noSelect");
        if (scaleObject != null) data.canSelect = false;

        scaleObject = JsonUtil.getMiniObject(config, "repelled");
        if (scaleObject != null) data.repelled = false;

        scaleObject = JsonUtil.getMiniObject(config, "hide_name");
        if (scaleObject != null) data.hideName = true;

        scaleObject = JsonUtil.getMiniObject(config, "hurt");
        if (scaleObject != null) data.hurt = false;

        // dead, dead_sound and toward are read as ints when present, and toward replaces the
        // facing that came with the message.
        scaleObject = JsonUtil.getMiniObject(config, "dead");
        if (scaleObject != null) data.deadType = JsonUtil.getInt(config, "dead");

        scaleObject = JsonUtil.getMiniObject(config, "dead_sound");
        if (scaleObject != null) data.deadSoundType = JsonUtil.getInt(config, "dead_sound");

        scaleObject = JsonUtil.getMiniObject(config, "toward");
        if (scaleObject != null) data.dir = JsonUtil.getInt(config, "toward");

        // A unit whose league name equals the local player's nickname is stored as
        // DeliveryData.myCar, which activeFightPlay checks when deciding whether to counter.
        if (data.league_name == PlayerData.getInstance().data.nickname) DeliveryData.myCar = data.roleId;

        // Routing order: srcCid "506000016" goes to the flower car list first; otherwise a quartet
        // NPC in a normal scene becomes an NPC with boss cleared; everything else is added as an
        // animal.
        if (data.srcCid == "506000016") ThingUtil.addFlowerCar(data);

        else if (TaskUtil.isQuartetNPC(Convert.ToInt32(data.cid)) && FuBenUtil.isNormalScene())
        {
            data.boss = 0;
            data.kind = AnKind.NPC;
            ThingUtil.addNpc(data);
        }
        else
        {
            ThingUtil.addAnimal(data);
        }

        #endregion
    }

    private void activeFightPlay(object bc)
    {
        // Turns a fight message into an AttackVO for FightPlay and, when the local side is the
        // single target, also picks a counter-target.
        Proto80400201 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400201)) as Proto80400201;
        AttackVO attackVO = new AttackVO();
        attackVO.attackId = proto.fighter_id;
        attackVO.targetId = proto.target_id;
        attackVO.skillId = proto.skill_id;
        attackVO.attack_step = proto.skill_step;
        attackVO.skillLvl = proto.skill_level;
        attackVO.targetPoint = new Vector2();
        attackVO.targetPoint.x = proto.skill_pixel_x;
        attackVO.targetPoint.y = proto.skill_pixel_y;
        for (int i = 0; i < proto.target_list.Count; i++)
        {
            attackVO.targets.Add(proto.target_list[i].target_id);
        }
        //如果攻击目标是主角，则自已需要反击
        if (proto.target_list.Count == 1 &&
            (proto.target_list[0].target_id == PlayerData.getInstance().data.roleId ||
            proto.target_list[0].target_id == FECarData.FECar ||
            proto.target_list[0].target_id == DeliveryData.myCar))
        {
            // Only a single-target hit on the local role, the FECar or the car in
            // DeliveryData.myCar reaches this branch. The fighter is recorded first and then
            // replaced by its owner when it is a Pet, so a pet's hit makes its master the
            // counter-target.
            FightConfig.lastAttackerId = proto.fighter_id;
            ThingPlayer atk = ThingUtil.getThingById(proto.fighter_id);
            if (atk is Pet)
            {
                FightConfig.lastAttackerId = ((atk as Pet).data as PetData).ownerId;
                atk = ThingUtil.getThingById(FightConfig.lastAttackerId);
            }
            // The current selection is kept if it still exists and GlobalVar.fight.canAttack
            // accepts it; only otherwise is the attacker selected, and only if the attacker is in
            // the scene.
            ThingPlayer seltarg = ThingUtil.getThingById(FightConfig.selectedId);
            //上一个选中的目标无效
            if ((seltarg == null || !GlobalVar.fight.canAttack(seltarg, 0)) && atk != null)
            {
                atk.selected = true;
                // selectedId follows atk, which is the owner when a pet attacked.
                FightConfig.selectedId = FightConfig.lastAttackerId;
                //当前选中的用户添加攻击者信息
                AppFacade.getInstance().SendNotification("showNpcHead", atk.data);
            }
        }
        // add_tick is copied onto the same object before playSkill, after the selection logic.
        attackVO.add_time = proto.add_tick;
        //发布战斗消息
        FightPlay.getInstance().playSkill(attackVO);
    }

    /// <summary>
    /// 当前角色被别人攻击
    /// </summary>
    private void onOtherAttacked(object bc)
    {
        // Builds an AttackVO without a target id or add time and passes it to
        // FightPlay.playOtherAttacked.
        Proto80400220 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400220)) as Proto80400220;
        AttackVO attackVO = new AttackVO();
        attackVO.attackId = proto.fighter_id;
        attackVO.skillId = proto.skill_id;
        // Non-base skills get step 0; base skills keep the step a new AttackVO starts with, as
        // this message supplies none.
        if (!SkillUtil.isBase(attackVO.skillId))
        {
            attackVO.attack_step = 0;
        }
        attackVO.skillLvl = proto.skill_level;
        attackVO.targetPoint = new Vector2();
        attackVO.targetPoint.x = proto.skill_pixel_x;
        attackVO.targetPoint.y = proto.skill_pixel_y;
        for (int i = 0; i < proto.target_list.Count; i++)
        {
            attackVO.targets.Add(proto.target_list[i].target_id);
        }
        //发布战斗消息
        FightPlay.getInstance().playOtherAttacked(attackVO);
    }

    private void onUpdateFightInfo(object bc)
    {
        // fight_info reaches the fighter only when it exists and is an AnimalPlayer; other thing
        // types and absent ids are skipped silently.
        Proto80400202 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400202)) as Proto80400202;
        AnimalPlayer player = ThingUtil.getThingById(proto.fighter_id) as AnimalPlayer;
        if (player != null)
        {
            player.fightUpdate(proto.fight_info);
        }
    }

    private void onUserInfoUpdate(object bc)
    {
        // Dispatches a per-role update on update_type. Most cases look up the role and stop when
        // it is absent; where the player's self object exists, appearance changes are then
        // redrawn. Types not listed, such as 10, pass through the switch with no effect.
        Proto80400208 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400208)) as Proto80400208;
        long roleId = proto.role_id;
        switch (proto.update_type)
        {
            case 1: //骑乘状态更新
                int mountsId = proto.mount_id;
                // Mount state goes straight to ThingUtil.rideJumpMounts with the role id, whether
                // or not the role is in the scene.
                ThingUtil.rideJumpMounts(roleId, mountsId);
                break;
            case 2://vip更新
                UserPlayer vipPlayer = ThingUtil.getThingById(roleId) as UserPlayer;
                if (vipPlayer == null)
                {
                    break;
                }
                vipPlayer.usData.vipType = proto.vip_type;
                // The body is redrawn through the deferred changeBody only when the player's self
                // object exists.
                if (vipPlayer.self != null) changeBody(vipPlayer);
                break;
            case 3://衣服更新
                UserPlayer fashionPlayer = ThingUtil.getThingById(roleId) as UserPlayer;
                if (fashionPlayer == null)
                {
                    break;
                }
                // Each of the four slots follows the same outline: a non-zero id adds or replaces
                // the entry and a zero id removes any existing one.
                EquipVO equipVo = new EquipVO();
                if (proto.fashion_weapon != 0)
                {
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.fashion_weapon.ToString());
                    if (fashionPlayer.usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON))
                    {
                        if (fashionPlayer.usData.fashionList[ToolUtil.PART_WEAPON].id != proto.weapon_id.ToString()) //如果不是同一件武器的话;
                            fashionPlayer.usData.fashionList[ToolUtil.PART_WEAPON] = equipVo;
                    }
                    else
                    {
                        fashionPlayer.usData.fashionList.Add(ToolUtil.PART_WEAPON, equipVo);
                    }
                }
                else
                {
                    //如果有装备武器，而服务器说没有则移除;
                    if (fashionPlayer.usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON))
                    {
                        fashionPlayer.usData.fashionList.Remove(ToolUtil.PART_WEAPON);
                    }
                }
                equipVo = new EquipVO();
                // The equipped weapon keeps its existing entry, and so its old intensifyLevel,
                // when the id is unchanged; only a different id installs the new object carrying
                // weapon_lvl.
                if (proto.weapon_id != 0)
                {
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.weapon_id.ToString());
                    equipVo.intensifyLevel = proto.weapon_lvl;
                    if (fashionPlayer.usData.equipList.ContainsKey(ToolUtil.PART_WEAPON))
                    {
                        if (fashionPlayer.usData.equipList[ToolUtil.PART_WEAPON].id != proto.weapon_id.ToString())
                            fashionPlayer.usData.equipList[ToolUtil.PART_WEAPON] = equipVo;
                    }
                    else
                    {
                        fashionPlayer.usData.equipList.Add(ToolUtil.PART_WEAPON, equipVo);
                    }
                }
                else
                {
                    if (fashionPlayer.usData.equipList.ContainsKey(ToolUtil.PART_WEAPON))
                    {
                        fashionPlayer.usData.equipList.Remove(ToolUtil.PART_WEAPON);
                    }
                }
                equipVo = new EquipVO();
                // Clothing entries, unlike weapons, are replaced on every non-zero id, even an
                // unchanged one.
                if (proto.fashion_clothes != 0)
                {
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.fashion_clothes.ToString());
                    string gender = proto.fashion_clothes.ToString().Substring(5, 1);
                    if (fashionPlayer.usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH))
                    {
                        fashionPlayer.usData.fashionList[ToolUtil.PART_CLOTH] = equipVo;
                    }
                    else
                    {
                        fashionPlayer.usData.fashionList.Add(ToolUtil.PART_CLOTH, equipVo);
                    }
                }
                else
                {
                    //如果有装备衣服，而服务器说没有则移除;
                    if (fashionPlayer.usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH))
                    {
                        fashionPlayer.usData.fashionList.Remove(ToolUtil.PART_CLOTH);
                    }
                }
                equipVo = new EquipVO();
                if (proto.clothes_id != 0)
                {
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.clothes_id.ToString());
                    if (fashionPlayer.usData.equipList.ContainsKey(ToolUtil.PART_CLOTH))
                    {
                        fashionPlayer.usData.equipList[ToolUtil.PART_CLOTH] = equipVo;
                    }
                    else
                    {
                        fashionPlayer.usData.equipList.Add(ToolUtil.PART_CLOTH, equipVo);
                    }
                }
                else
                {
                    //如果有装备衣服，而服务器说没有则移除;
                    if (fashionPlayer.usData.equipList.ContainsKey(ToolUtil.PART_CLOTH))
                    {
                        fashionPlayer.usData.equipList.Remove(ToolUtil.PART_CLOTH);
                    }
                }
                // One deferred redraw covers all four slot changes.
                if (fashionPlayer.self != null) changeBody(fashionPlayer);
                break;
            case 4://称谓
                UserPlayer titlePlayer = ThingUtil.getThingById(roleId) as UserPlayer;
                if (titlePlayer == null)
                {
                    break;
                }
                // A non-zero label installs a title with index 1 and type 1 through the indexer,
                // so a repeat overwrites instead of throwing; zero removes the entry and deletes
                // the shown label.
                if (proto.cur_label != 0)
                {
                    TitleVo titleVo = new TitleVo();
                    titleVo.id = proto.cur_label;
                    titleVo.index = 1;
                    titleVo.type = 1;
                    titlePlayer.usData.titleList[ToolUtil.PART_TITLE] = titleVo;
                    titlePlayer.changeTitleColor();
                    titlePlayer.changeLabel();
                }
                else
                {
                    if (titlePlayer.usData.titleList.ContainsKey(ToolUtil.PART_TITLE))
                    {
                        titlePlayer.usData.titleList.Remove(ToolUtil.PART_TITLE);
                    }
                    titlePlayer.deleteLabel();
                }
                break;
            case 5://队伍修改
                UserPlayer leaguePlayer = ThingUtil.getThingById(roleId) as UserPlayer;
                if (leaguePlayer == null)
                {
                    break;
                }
                // The league name is always written; only a changed league id triggers a body
                // redraw, otherwise just the display name is refreshed from the current nickname.
                leaguePlayer.usData.factionVo.name = proto.league_name;
                if (leaguePlayer.usData.factionVo.index != proto.league_id)
                {
                    leaguePlayer.usData.factionVo.index = proto.league_id;
                    if (leaguePlayer.self != null) changeBody(leaguePlayer);
                }
                else
                {
                    leaguePlayer.updateDisplayName(leaguePlayer.usData.nickname);
                }
                break;
            case 6: //切换阵营，有阵营状态变化后。客户端角色刷新颜色
                // Cases 6, 8 and 9 treat the thing's data as UsData and write one field without
                // any visual refresh.
                if (ThingUtil.getThingById(roleId) != null)
                {
                    (ThingUtil.getThingById(roleId).data as UsData).camp_id = proto.camp_id;
                }
                break;

            case 7://召唤灵宠中途死亡;
                long pet = proto.src_role_id;
                // Swaps the id src_role_id for roleId across all other scene things through
                // changePlayerId.
                ThingUtil.getAllOtherThingPlayer().changePlayerId(pet, roleId);
                break;

            case 8://等级变化update_level
                if (ThingUtil.getThingById(roleId) != null)
                {
                    (ThingUtil.getThingById(roleId).data as UsData).lvl = proto.role_level;
                }
                break;

            // is_protect of exactly 1 sets protection; any other value clears it.
            case 9://更新保护
                if (ThingUtil.getThingById(roleId) != null)
                {
                    (ThingUtil.getThingById(roleId).data as UsData).isInProtect = proto.is_protect == 1;
                }

                break;
            case 11://名字颜色变化了
                // A role that is not in the scene only updates the near list.
                UserPlayer colorPlayer = ThingUtil.getThingById(roleId) as UserPlayer;
                if (colorPlayer != null)
                {
                    colorPlayer.usData.colorId = proto.value;//{1;普通2;橙色3;紫色4;红色}
                    colorPlayer.changeTitleColor();
                }
                // The near list is searched on every color change, and an open TaskAndTeamPanel
                // refreshes the matching role.
                int numList = PlayerData.getInstance().data.friendList.nearList.Count;
                for (int i = 0; i < numList; i++)
                {
                    FriendVO vo = PlayerData.getInstance().data.friendList.nearList[i] as FriendVO;
                    if (vo.id == roleId)
                    {
                        vo.name_color = proto.value;
                        if (TaskAndTeamPanel.instance != null)
                        {
                            TaskAndTeamPanel.instance.UpdateData(roleId);
                        }
                    }
                }
                break;
            case 12://坐骑等级
                // Mount level goes to ThingUtil with the id alone, with no scene lookup here.
                ThingUtil.upDataMountLvl(roleId, proto.mount_lvl);
                break;
            case 13://更新法宝相关;
                UserPlayer talismanPlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                // From here several cases return instead of break when the role is missing; with
                // nothing after the switch, both end the handler the same way.
                if (talismanPlayer == null) return;
                talismanPlayer.usData.talismanId = proto.mw_id;
                // Same grade formula as otherUserEnter: mw_rank_lvl 37 gives grade 4.
                talismanPlayer.usData.talismanGrade = proto.mw_rank_lvl / 10 + 1;
                if (talismanPlayer.self != null) changeBody(talismanPlayer);
                break;
            case 14://全身强化等级更新;
                UserPlayer intensifyPlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                if (intensifyPlayer == null) return;
                intensifyPlayer.usData.allIntensifyLvl = proto.refine_lvl;
                if (intensifyPlayer.self != null) changeBody(intensifyPlayer);
                // The player info panel's list is refreshed whenever it is open, whichever role
                // was updated.
                if (PlayerInfoPanel.instance != null) PlayerInfoPanel.instance.refreshList();
                break;
            case 15://状态图标更新
                UserPlayer buffPlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                if (buffPlayer != null)
                {
                    buffPlayer.usData.skillBuffIcon = proto.skill_buff_id;
                    buffPlayer.updateSkillIcon();
                }
                break;
            case 16: //宝飞相关属性更新；
                UserPlayer masterpiecePlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                if (masterpiecePlayer == null) return;
                // The fairy data is replaced, and the body redrawn, only when none is held yet or
                // its obj_value differs, so a repeat with the same value changes nothing.
                if ((null == masterpiecePlayer.usData.masterpiece) || (masterpiecePlayer.usData.masterpiece.obj_value != proto.fairy_act.obj_value))
                {
                    masterpiecePlayer.usData.masterpiece = proto.fairy_act;
                    if (masterpiecePlayer.self != null) changeBody(masterpiecePlayer);
                }
                break;
            case 17: //宠物对应变身相关属性更新；
                UserPlayer spoorPlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                if (spoorPlayer == null) return;
                spoorPlayer.usData.spoorId = proto.spoor_id;
                // Cases 17, 18 and 20 call the player's own changeBody at once instead of the
                // deferred wrapper.
                if (spoorPlayer.self != null) spoorPlayer.changeBody();
                break;
            case 18: //灵武相关数据更新；
                UserPlayer soulPlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                if (soulPlayer == null) return;
                soulPlayer.usData.soulId = proto.soul_weapon;
                if (soulPlayer.self != null) soulPlayer.changeBody();
                break;
            case 19: //特殊装备位置对应的特殊装备列表。
                // Only the local role's special equipment list is stored; the same update for any
                // other role is ignored.
                if (proto.role_id == PlayerData.getInstance().data.roleId)
                {
                    PlayerData.getInstance().data.instrumentList = proto.magic_appliances;
                }
                break;
            case 20: //自由衣服部位更新;
                UserPlayer clothPlayer = ThingUtil.getThingById(proto.role_id) as UserPlayer;
                if (clothPlayer == null) return;
                clothPlayer.usData.clothId = proto.cloth_shape;
                if (clothPlayer.self != null) clothPlayer.changeBody();
                break;
        }
    }

    private void onDropInDead(object bc)
    {
        // Plays the non-looping drop sound for every mover except the local role.
        Proto80400231 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400231)) as Proto80400231;
        if (proto.mover_id != PlayerData.getInstance().data.roleId)
            AudioManager.play("drop", false);
    }

    private void onDropItem(object bc)
    {
        // Creates a DropItemData, hides it from roles listed in no_viewer_set and, for ordinary
        // drop types, sets a pickup protection deadline before adding it to the scene.
        Proto80400112 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400112)) as Proto80400112;
        DropItemData dropData = new DropItemData();
        // drop_id is narrowed to int and reused as roleId, the key by which later id lookups such
        // as thingDisappear find the drop.
        dropData.id = (int)proto.drop_id;
        dropData.roleId = dropData.id;
        dropData.px = proto.pixel_x;
        dropData.py = proto.pixel_y;
        // goods_type 1 takes the item id as cid; any other goods_type uses money_type, so
        // money_type 2 gives cid "2".
        dropData.cid = (proto.goods_type == 1 ? proto.item_id : proto.money_type).ToString();
        dropData.type = proto.drop_type;
        dropData.kind = AnKind.DROP_ITEM;
        dropData.amount = proto.amount;//掉落物数量
        // Auto pickup is on only when no_auto_pickup is 0.
        dropData.isAutoPickUp = proto.no_auto_pickup == 0;

        // Finding the local role in no_viewer_set ends the handler before the drop is added.
        int count = proto.no_viewer_set.Count;
        for (int i = 0; i < count; i++)
        {
            if (proto.no_viewer_set[i] == PlayerData.getInstance().data.roleId) return;
        }
        // Types 3 and 4 are added with whatever protectTime DropItemData starts with.
        if (dropData.type == 3 || dropData.type == 4)
        {
            ThingUtil.addDropThing(dropData);
        }
        else
        {
            // -1 marks an undecided deadline. Being in viewer_set sets 0; otherwise the deadline
            // is the current tick plus the remaining seconds, so cur_tick 5000 and
            // left_protect_sec 30 give 5030.
            dropData.protectTime = -1;
            int viewerCount = proto.viewer_set.Count;
            long roleId = PlayerData.getInstance().data.roleId;
            for (int i = 0; i < viewerCount; i++)
            {
                if (proto.viewer_set[i] == roleId)
                {
                    dropData.protectTime = 0;
                    break;
                }
            }
            if (dropData.protectTime == -1)
                dropData.protectTime = GlobalVar.cur_tick + proto.left_protect_sec;
            ThingUtil.addDropThing(dropData);
        }
    }

    /**
     * 刷新主角信息
     */
    private void rUpdateForce(object bc)
    {
        // Copies the local role's full combat stats from the message; messages about other
        // fighters are ignored, and an error code is shown as raw text in an alert.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400206 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400206)) as Proto80400206;
            //只有主角才进行赋值
            if (PlayerData.getInstance().data.roleId == proto.fighter_id)
            {
                PlayerData.getInstance().data.fighting = proto.force;
                PlayerData.getInstance().data.attack = proto.attack;
                PlayerData.getInstance().data.attack_lower = proto.attack_lower;
                PlayerData.getInstance().data.attack_upper = proto.attack_upper;
                PlayerData.getInstance().data.exp = proto.experience;
                PlayerData.getInstance().data.defence = proto.defence;
                PlayerData.getInstance().data.defence_lower = proto.defence_lower;
                PlayerData.getInstance().data.defence_upper = proto.defence_upper;
                PlayerData.getInstance().data.hit = proto.hit;
                PlayerData.getInstance().data.dodge = proto.avoid;
                PlayerData.getInstance().data.crit = proto.crit;
                PlayerData.getInstance().data.toughness = proto.toughness;
                PlayerData.getInstance().data.maxHp = proto.max_blood;
                PlayerData.getInstance().data.maxMp = proto.max_magic;
                PlayerData.getInstance().data.exp = proto.experience;
                PlayerData.getInstance().data.lucky = proto.lucky;
                PlayerData.getInstance().data.slaughter = proto.killing_value;
                // damage and reduction arrive scaled by 100: 1250 becomes 12.5.
                PlayerData.getInstance().data.damage = proto.damage / 100.0;
                PlayerData.getInstance().data.reduction = proto.reduction / 100.0;
                // Each element list is cleared then refilled in the fixed order wind, fire, water,
                // ray, ice, so index 0 holds wind and index 4 ice.
                PlayerData.getInstance().data.instrumentAttack_lower.Clear();
                PlayerData.getInstance().data.instrumentAttack_lower.Add(proto.wind_attack_lower);
                PlayerData.getInstance().data.instrumentAttack_lower.Add(proto.fire_attack_lower);
                PlayerData.getInstance().data.instrumentAttack_lower.Add(proto.water_attack_lower);
                PlayerData.getInstance().data.instrumentAttack_lower.Add(proto.ray_attack_lower);
                PlayerData.getInstance().data.instrumentAttack_lower.Add(proto.ice_attack_lower);
                PlayerData.getInstance().data.instrumentAttack_upper.Clear();
                PlayerData.getInstance().data.instrumentAttack_upper.Add(proto.wind_attack_upper);
                PlayerData.getInstance().data.instrumentAttack_upper.Add(proto.fire_attack_upper);
                PlayerData.getInstance().data.instrumentAttack_upper.Add(proto.water_attack_upper);
                PlayerData.getInstance().data.instrumentAttack_upper.Add(proto.ray_attack_upper);
                PlayerData.getInstance().data.instrumentAttack_upper.Add(proto.ice_attack_upper);
                PlayerData.getInstance().data.instrumentDefence_lower.Clear();
                PlayerData.getInstance().data.instrumentDefence_lower.Add(proto.wind_defence_lower);
                PlayerData.getInstance().data.instrumentDefence_lower.Add(proto.fire_defence_lower);
                PlayerData.getInstance().data.instrumentDefence_lower.Add(proto.water_defence_lower);
                PlayerData.getInstance().data.instrumentDefence_lower.Add(proto.ray_defence_lower);
                PlayerData.getInstance().data.instrumentDefence_lower.Add(proto.ice_defence_lower);
                PlayerData.getInstance().data.instrumentDefence_upper.Clear();
                PlayerData.getInstance().data.instrumentDefence_upper.Add(proto.wind_defence_upper);
                PlayerData.getInstance().data.instrumentDefence_upper.Add(proto.fire_defence_upper);
                PlayerData.getInstance().data.instrumentDefence_upper.Add(proto.water_defence_upper);
                PlayerData.getInstance().data.instrumentDefence_upper.Add(proto.ray_defence_upper);
                PlayerData.getInstance().data.instrumentDefence_upper.Add(proto.ice_defence_upper);
                // Level-up work runs only when the level rises; an equal or lower level leaves lvl
                // as it was. Sound, notices, the SDK report, effects and the lvlUp notification
                // are skipped in scene "60100", but the warehouse check still runs there.
                if (proto.level > PlayerData.getInstance().data.lvl)
                {
                    PlayerData.getInstance().data.lvl = proto.level;
                    if (MapConfig.currSceneId != "60100")
                    {
                        AudioUtil.playLevelUp();
                        FunctionNotice.Instance.LevelUp(proto.level);

                        SDKInterface.UpdateLevel(proto.level);

                        if (ButtonList.instance != null) ButtonList.instance.ReSetBtnColor();
                        EffectAlert.show("GUI_levelup");
                        UIEffect eff = UICreate.createEffect(GlobalVar.player.avatar, UrlManager.ModelPath("levelUP", "effects"), 0, 0, 0);
                        eff.transform.localEulerAngles = Vector3.zero;
                        eff.disposeTime = 3;
                        AppFacade.getInstance().SendNotification("lvlUp");
                    }
                    // The warehouse opens only for a non-zero VIP type at a level of at least
                    // NewBieUtil.openWarehouse; VIP 1 at exactly that level opens it, VIP 0 never
                    // does.
                    MainWinUtil.OpenFunction("Warehouse", (PlayerData.getInstance().data.vipType != 0) && (!(PlayerData.getInstance().data.lvl < NewBieUtil.openWarehouse)));
                }
                // The fashion refresh goes out only while a GameObject at "Panel/fashion" exists,
                // whereas refreshRoleData is sent on every accepted update.
                if (GameObject.Find("Panel/fashion") != null)
                {
                    AppFacade.getInstance().SendNotification("refreshFashionItem", 101011);
                }
                SendNotification("refreshRoleData");
            }
        }
        else
        {
            OperateAlert.getInstance().show(((ByteCode)bc).getErrorCode().ToString());
        }
    }

    /**
     * 添加战斗BUF
     * @param bc
     */
    private void onFightBuf(object bc)
    {
        // Replaces a fighter's whole buff list with the message's statuses and plays the visible
        // ones.
        Proto80400203 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400203)) as Proto80400203;
        long roleId = proto.fighter_id;
        // In hunter scenes the two hunter statuses are first synced by HunterBuffControl, which
        // reads them from the list, and only then removed so the loop below neither stores nor
        // plays them. Removing them first would leave hunterBuffList unsynced.
        if (FuBenUtil.isHunter())
        {
            HunterBuffControl(proto, 80400203);
            proto.status_id_list.Remove(1101);
            proto.status_id_list.Remove(1201);
        }
        ThingPlayer player = ThingUtil.getThingById(roleId);
        if (player == null)
        {
            return;
        }
        List<int> statusIdList = proto.status_id_list;
        int statusLen = statusIdList.Count;
        List<PlayerBuffData> dataList = new List<PlayerBuffData>();
        for (int i = 0; i < statusLen; i++)
        {
            // Each entry stores the fighter id as id and the status as src_id; effects play only
            // when the avatar is loaded, but the data is kept either way.
            PlayerBuffData data = new PlayerBuffData();
            data.id = roleId;
            data.src_id = statusIdList[i];
            data.value = proto.status_list[i].value1;
            dataList.Add(data);
            //只显示额外的BUFF效果，属性技能BUFF不显示
            if (player.avatar != null && JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("buff"), data.src_id + ".isShow") != -1)
                EffectManager.getInstance().playPlayerBuff(player, data);
        }
        // Assigning a new list drops everything queued before, including buffs onAddFightBuf
        // stored while the avatar was missing.
        player.buffDataList = dataList;
    }

    /**
     * 显示战斗BUF
     * @param bc
     */
    private void onAddFightBuf(object bc)
    {
        // Routes one new status: the wing-skill status plays a self effect, the two hunter
        // statuses go to HunterBuffControl, and anything else becomes a PlayerBuffData.
        Proto80400207 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400207)) as Proto80400207;
        if (proto.status == 420000007)
        {
            wingSkillSelfEffect(proto.fighter_id);
        }
        else if (proto.status == 1201 || proto.status == 1101)
        {
            HunterBuffControl(proto, 80400207);
        }
        else
        {
            PlayerBuffData data = new PlayerBuffData();
            data.id = proto.fighter_id;
            data.src_id = proto.status;
            data.value = proto.status_detial.value1;
            ThingPlayer player = ThingUtil.getThingById(data.id);

            //沉默的效果
            if (data.src_id == 5006 && proto.fighter_id == PlayerData.getInstance().data.roleId)
            {
                // Silence is applied before the player lookup, so the skill bar is disabled even
                // when the local role is not found in the scene.
                SkillDataCenter.isSilence = true;
                SkillIconPanel.getInstance().EnableSkill(!SkillDataCenter.isSilence);
            }

            if (player == null)
            {
                return;
            }
            if (player.avatar == null)
            {
                // Without an avatar the buff is only queued on buffDataList and no effect plays.
                player.buffDataList.Add(data);
                return;
            }
            // Other users at zero performance priority get neither an effect nor a queued entry.
            if (player.performancePriority == SettingControl.ZERO_PRIORITY && player is UserPlayer)
            {
                return;
            }
            //只显示额外的BUFF效果，属性技能BUFF不显示
            if (JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("buff"), data.src_id + ".isShow") != -1)
                EffectManager.getInstance().playPlayerBuff(player, data);
        }
    }

    //播放自己主角使用翅膀技能特效；
    private void wingSkillSelfEffect(long roleId)
    {
        EffectManager.getInstance().playWingSelfSkill(roleId);
    }

    /**
     * 移除战斗BUF
     * @param bc
     */
    private void onRemoveFightBuf(object bc)
    {
        // Mirror of onAddFightBuf for removal: hunter statuses go to HunterBuffControl, the rest
        // are taken off the player.
        Proto80400205 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400205)) as Proto80400205;
        if (proto.status == 1201 || proto.status == 1101)
        {
            HunterBuffControl(proto, 80400205);
        }
        else
        {
            ThingPlayer player = ThingUtil.getThingById(proto.fighter_id);
            if (player == null)
            {
                return;
            }
            if (player.avatar == null)
            {
                // With no avatar, matching entries are removed from the queued list and the
                // handler ends, leaving the silence flag as it was.
                List<PlayerBuffData> dataList = player.buffDataList;
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].src_id == proto.status)
                    {
                        dataList.RemoveAt(i);
                    }
                }
                return;
            }
            // Silence is lifted only on this path, where the player exists with a loaded avatar.
            if (proto.status == 5006 && proto.fighter_id == PlayerData.getInstance().data.roleId)
            {
                SkillDataCenter.isSilence = false;
                SkillIconPanel.getInstance().EnableSkill(!SkillDataCenter.isSilence);
            }
            // The effect to hide is keyed by fighter id and the status id as text.
            EffectManager.getInstance().hidePlayerBuff(proto.fighter_id, proto.status.ToString());
        }
    }

    //翅膀技能击杀猎手，猎手身上的两个BUFF效果处理；
    //发 proto 请用 idex 区别协议类型；
    private void HunterBuffControl(object obj, int index)
    {
        // index must match the message type of obj, since each branch casts with as and then reads
        // the proto's fields.
        if (index == 80400207)
        {
            Proto80400207 proto = obj as Proto80400207;
            ThingPlayer player = ThingUtil.getThingById(proto.fighter_id);
            UserPlayer tempPlayer = player as UserPlayer;
            if (tempPlayer != null && tempPlayer.data != null)
            {
                // Adding skips duplicates, so hunterBuffList holds each status at most once.
                if (!tempPlayer.data.hunterBuffList.Contains(proto.status)) tempPlayer.data.hunterBuffList.Add(proto.status);
                if (tempPlayer.self != null) changeBody(tempPlayer);
            }
        }
        else if (index == 80400205)
        {
            Proto80400205 proto = obj as Proto80400205;
            ThingPlayer player = ThingUtil.getThingById(proto.fighter_id);
            UserPlayer tempPlayer = player as UserPlayer;
            if (tempPlayer != null && tempPlayer.data != null)
            {
                if (tempPlayer.data.hunterBuffList.Contains(proto.status)) tempPlayer.data.hunterBuffList.Remove(proto.status);
                if (tempPlayer.self != null) changeBody(tempPlayer);
            }
        }
        else if (index == 80400203)
        {
            Proto80400203 proto = obj as Proto80400203;
            // The full-list message syncs only when it mentions at least one hunter status. Then
            // 1101 and 1201 are each added if listed and removed if not: a held [1101] with a
            // message listing only 1201 ends as [1201]. A message with neither leaves the held
            // list untouched.
            if (proto.status_id_list.Contains(1101) ||
                proto.status_id_list.Contains(1201))
            {
                ThingPlayer player = ThingUtil.getThingById(proto.fighter_id);
                UserPlayer tempPlayer = player as UserPlayer;
                if (tempPlayer != null && tempPlayer.data != null)
                {
                    if (!tempPlayer.data.hunterBuffList.Contains(1101) && proto.status_id_list.Contains(1101))
                        tempPlayer.data.hunterBuffList.Add(1101);
                    if (!tempPlayer.data.hunterBuffList.Contains(1201) && proto.status_id_list.Contains(1201))
                        tempPlayer.data.hunterBuffList.Add(1201);
                    if (tempPlayer.data.hunterBuffList.Contains(1101) && !proto.status_id_list.Contains(1101))
                        tempPlayer.data.hunterBuffList.Remove(1101);
                    if (tempPlayer.data.hunterBuffList.Contains(1201) && !proto.status_id_list.Contains(1201))
                        tempPlayer.data.hunterBuffList.Remove(1201);
                    if (tempPlayer.self != null) changeBody(tempPlayer);
                }
            }
        }
    }

    private void changeBody(UserPlayer user)
    {
        // Queues the player's own changeBody on the default frame timer with arguments 30 and 1
        // instead of calling it now; cases 17, 18 and 20 of onUserInfoUpdate bypass this and
        // redraw at once.
        FrameTimerManager.getInstance("default").add(30, 1, user.changeBody);
    }

    /**
     *每帧播放的特效出现
     * @param bc
     */
    private void onEffectAppear(object bc)
    {
        // Plays a base buff effect at a pixel position; onEffectDisappear later hides it by the
        // same effect_id and effect_sort.
        Proto80400106 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400106)) as Proto80400106;
        BaseBuffData data = new BaseBuffData();
        data.id = proto.effect_id;
        data.src_id = proto.effect_sort;
        data.x = proto.pixel_x;
        data.y = proto.pixel_y;
        EffectManager.getInstance().playBaseBuff(data);
    }

    /**
     *安全区域，需要参数和onEffectAppear共用，所有单独新建一个出来。 
     * @param bc
     */
    private void onSafeAreaAppear(object bc)
    {
        // Same as onEffectAppear except that the position comes from the nested safe_point.
        Proto80400907 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400907)) as Proto80400907;
        BaseBuffData data = new BaseBuffData();
        data.id = proto.effect_id;
        data.src_id = proto.effect_sort;
        data.x = proto.safe_point.pixel_x;
        data.y = proto.safe_point.pixel_y;
        EffectManager.getInstance().playBaseBuff(data);
    }

    /**
     *每帧播放的特效消失
     * @param bc
     */
    private void onEffectDisappear(object bc)
    {
        Proto80400107 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400107)) as Proto80400107;
        EffectManager.getInstance().hideBaseBuff(proto.effect_id, proto.effect_sort.ToString());
    }

    private void onSkillToBuff(object bc)
    {
        // Same fields as onEffectAppear, played through playSkillToBuff instead.
        Proto80400114 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400114)) as Proto80400114;
        BaseBuffData data = new BaseBuffData();
        data.id = proto.effect_id;
        data.src_id = proto.effect_sort;
        data.x = proto.pixel_x;
        data.y = proto.pixel_y;
        EffectManager.getInstance().playSkillToBuff(data);
    }

    /**
     * 某玩家（或伙伴）闪出某点
     */
    private void onPlayerJump(object bc)
    {
        // Places the mover at the new pixel position through ThingUtil.jumpThing; onPlayerSlide
        // does the same through slideThing.
        Proto80400210 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400210)) as Proto80400210;
        long roleId = proto.mover_id;
        ThingUtil.jumpThing(proto.mover_id, proto.location.pixel_x, proto.location.pixel_y);
    }

    private void onPlayerSlide(object bc)
    {
        Proto80400214 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400214)) as Proto80400214;
        ThingUtil.slideThing(proto.mover_id, proto.pixel_x, proto.pixel_y);
    }

    private void onShowBossSkillBar(object bc)
    {
        // A guide time of exactly 10 is handled locally: a BossSkillMask starts, the bar runs with
        // 10 and 0, and no notification is sent. Any other value goes to showBossSkillBar
        // listeners with the message.
        Proto80400213 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400213)) as Proto80400213;
        if (proto.guide_tick_sec == 10)
        {
            new BossSkillMask().start();
            BossSkillBar.getInstance().start(10, 0);
            return;
        }
        SendNotification("showBossSkillBar", proto);
    }

    private void onHideBossSkillBar(object bc)
    {
        // Hiding reuses the show notification with a null body, so its listeners must treat null
        // as hide.
        SendNotification("showBossSkillBar", null);
    }

    private void onMonsterMax(object bc)
    {
        // Shows a fixed image alert with 150 as its second argument; the message body is not read.
        ImageAlert.show("guaiwushangxian", 150);
    }

    private void onBossWuDi(object bc)
    {
    }

    private void onCancelSkill(object bc)
    {
        Proto80400113 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400113)) as Proto80400113;
        long roleId = proto.mover_id;
        // Forwards the mover, the skill and the stop_by_buff flag to ThingUtil.cancelSkill.
        ThingUtil.cancelSkill(roleId, proto.skill_id, proto.stop_by_buff);
    }

    private void onUpdateName(object bc)
    {
        // The visible name changes first, then the stored nickname; the data is cast to UsData, so
        // the id has to belong to a user.
        Proto81400105 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto81400105)) as Proto81400105;
        if (ThingUtil.getThingById(proto.role_id) != null)
        {
            ThingUtil.getThingById(proto.role_id).updateDisplayName(proto.role_name);
            (ThingUtil.getThingById(proto.role_id).data as UsData).nickname = proto.role_name;
        }
    }

    private void onTipsMessage(object bc)
    {
        //抽卡未结束时延迟显示
        if (!LuckySpinConfig.canClick)
        {
            // The retry re-runs the whole method with the same message, so the check repeats until
            // canClick turns true.
            FrameTimerManager.getInstance("default").add(30, 1, () => { onTipsMessage(bc); });
            return;
        }
        Proto80400216 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400216)) as Proto80400216;
        int len = proto.tips_set.Count;
        for (int i = 0; i < len; i++)
        {
            TipsItem item = proto.tips_set[i];
            // Signed text for the amount: 50 gives "+50", -20 gives "-20" and 0 gives "0".
            string amountText = (item.amount > 0 ? "+" : "") + item.amount;
            switch (item.type)
            {
                case 0:
                    // Type 0 shows the item name from MoreUtil.PackVo with the unsigned amount;
                    // when no ToolVO comes back, nothing is shown.
                    ToolVO vo = MoreUtil.PackVo(item.id.ToString());
                    if (vo != null) OperateAlert.getInstance().show(LanUtil.formateStr(type_0, vo.name, item.amount.ToString()));
                    break;
                case 1:
                    // Type 1 indexes itemName by item.id, so the id must fall inside the split
                    // list; id 3 also requests VIP info, and every type 1 tip asks for a gold
                    // refresh.
                    OperateAlert.getInstance().show(LanUtil.StringProfile(itemName[item.id], amountText));
                    if (item.id == 3) AppFacade.getInstance().SendNotification("sVipInfo");
                    AppFacade.getInstance().SendNotification("updateGold");
                    break;
                case 2:
                    OperateAlert.getInstance().show(LanUtil.StringProfile(type_2, amountText));
                    break;
                case 3:
                    OperateAlert.getInstance().show(LanUtil.StringProfile(type_3, amountText));
                    break;
                case 4:
                    // Type 4 shows a pet name from the pet config at "<id>.name" instead of an
                    // amount.
                    string petName = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), item.id.ToString() + ".name");
                    OperateAlert.getInstance().show(LanUtil.StringProfile(type_4, petName));
                    break;
                case 5:
                    OperateAlert.getInstance().show(LanUtil.StringProfile(type_5, amountText));
                    break;
                case 6:
                    OperateAlert.getInstance().show(LanUtil.formateStr(type_6, item.amount.ToString()));
                    break;
                case 9:
                    OperateAlert.getInstance().show(LanUtil.StringProfile(type_9, item.amount.ToString()));
                    break;
                default:
                    // Types 7, 8 and anything above 9 are logged as errors and skipped.
                    DebugManager.LogError("Untreated item type : " + item.type);
                    break;
            }
        }
        // Plain text tips follow the typed ones and are shown as given.
        if (proto.tips_str_set != null)
        {
            len = proto.tips_str_set.Count;
            for (int i = 0; i < len; i++)
            {
                string itemStr = proto.tips_str_set[i];
                OperateAlert.getInstance().show(itemStr);
            }
        }
    }

    /// <summary>
    /// These texts are loaded from LanUtil when the class's static fields are initialized, so the
    /// language table has to be ready by then; itemName is the comma-split list that type 1 tips
    /// index by id.
    /// </summary>
    private static string[] itemName = LanUtil.getValue(110006).Split(',');
    private static string type_0 = LanUtil.getValue(110000);
    private static string type_2 = LanUtil.getValue(110001);
    private static string type_3 = LanUtil.getValue(110002);
    /// <summary>
    /// type_4 alone gets a trailing space appended.
    /// </summary>
    private static string type_4 = LanUtil.getValue(110003) + " ";
    
    private static string type_5 = LanUtil.getValue(110004);
    private static string type_6 = LanUtil.getValue(110005);
    private static string type_9 = LanUtil.getValue(110017);

    private void onLastFight(object bc)
    {
        // Acts only when the local role landed the final blow and is in the scene as an
        // AnimalPlayer; nothing happens while FuBenUtil.isQuartetEscape(0) is true.
        Proto80400915 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400915)) as Proto80400915;
        long attackorId = proto.attackor_id;
        long defenderId = proto.defender_id;
        if (attackorId != PlayerData.getInstance().data.roleId) return;
        AnimalPlayer attackor = ThingUtil.getThingById(attackorId) as AnimalPlayer;
        if (attackor != null && !FuBenUtil.isQuartetEscape(0))
        {
            attackor.lastFight(defenderId);
        }
    }

    private void onUserRushing(object bc)
    {
        // Rushes whose attack_id is the local role are skipped. Otherwise the mover is driven to
        // the end point; if it is the local player its position is set to the end point first, and
        // RolePlayer movers get no completion callback.
        Proto80400225 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400225)) as Proto80400225;
        if (proto.attack_id != PlayerData.getInstance().data.roleId)
        {
            AnimalPlayer player = ThingUtil.getThingById(proto.mover_id) as AnimalPlayer;
            if (player != null && player.animationControl != null)
            {
                // dart_type 1 passes 6 to PlayRushing; any other value passes -1.
                Vector2 endPoint = new Vector2(proto.pixel_x, proto.pixel_y);
                if (player == GlobalVar.player)
                {
                    GlobalVar.player._currentPoint = new Vector2(proto.pixel_x, proto.pixel_y);
                    GlobalVar.player.updateSceneXY();
                }
                //6是实际播放撞击时间。主角不会调onCompleteRushing方法，当前py的值也不会跟新；
                player.PlayRushing(endPoint, proto.dart_type == 1 ? 6 : -1, player is RolePlayer ? null : "OnCompleteRushing", 0.05f);
            }
        }
    }

    //采集动作先要播放目标到已经接近采集点，且采集动作要同步；
    private void onUpdateCollectState(object bc)
    {
        // Remote players only: state 1 remembers the player and waits for it to become idle before
        // showing the gather action, while any other state returns a player in action 7 to action
        // 0.
        Proto80400320 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400320)) as Proto80400320;
        if (proto.role_id == PlayerData.getInstance().data.roleId) return;
        ThingPlayer player = ThingUtil.getThingById(proto.role_id);
        if (player == null || player.animationControl == null) return;
        if (proto.state == 1)
        {
            collectPlayer = player;
            FrameTimerManager.getInstance("default").add(2, 5, DelaySetCollection);
        }
        else if (player.actionState == 7)  //采集结束
        {
            player.animationControl.SetAction(0, 1, false);
        }
    }

    /// <summary>
    /// Called from the frame timer; once the remembered player exists, has an animation control and
    /// sits in action state 0, it starts action 7 and unregisters itself. Otherwise it leaves the
    /// timer entry in place.
    /// </summary>
    private void DelaySetCollection()
    {
        if (collectPlayer != null && collectPlayer.animationControl != null && collectPlayer.actionState == 0)
        {
            collectPlayer.animationControl.SetAction(7, 1, false);
            FrameTimerManager.getInstance("default").remove(DelaySetCollection);
        }
    }

    /// <summary>
    /// 更新翅膀；
    /// </summary>
    /// <param name="evt"></param>
    private void UpdateWing(object evt)
    {
        // Stores the new wing id and level on the scene player; for the local role the same values
        // go into PlayerData, WingVO.currentWingId and the info panel model, and R_ChangeWing is
        // sent.
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401301 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80401301)) as Proto80401301;
            UserPlayer player = ThingUtil.getThingById(proto.fighter_id) as UserPlayer;
            if (player == null) return;
            player.usData.wingId = proto.wing_id;
            player.usData.wingLvl = proto.wing_level;
            if (player.data.roleId == PlayerData.getInstance().data.roleId)
            {
                PlayerData.getInstance().data.wingLvl = player.usData.wingLvl;
                WingVO.currentWingId = player.usData.wingId;
                AppFacade.getInstance().SendNotification("R_ChangeWing");
                if (PlayerInfoPanel.instance != null) PlayerInfoPanel.instance.changeModel();
                // PlayerData.wingId is written after the notification and panel refresh, so
                // anything reading it during those calls still sees the old id while wingLvl is
                // already new.
                PlayerData.getInstance().data.wingId = player.usData.wingId;
            }
            if (player.self != null) changeBody(player);
        }
    }


    /// <summary>
    /// Last role announced by onKillShow; being static, it persists across instances.
    /// </summary>
    private static long role_id = 0;



    /// <summary>
    /// 赛事玩家杀人判断通知
    /// </summary>
    /// <param name="bc"></param>
    private void onKillShow(object bc)
    {
        // Suppresses repeats: the same role_id twice in a row shows one notice, while A, B, A
        // shows three. The local role is never announced and does not change the remembered id.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400229 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400229)) as Proto80400229;
            if (role_id == proto.role_id) return;
            if (proto.role_id != PlayerData.getInstance().data.roleId)
            {
                OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110473), proto.role_name));
                role_id = proto.role_id;
            }

        }
    }

    /// <summary>
    /// 翅膀技能效果
    /// </summary>
    /// <param name="bc"></param>
    private void OnWingSkill(object bc)
    {
        // Every wing skill is played through FightPlay.playOtherSkill; only when the local role
        // cast it and its type is not 1 does the proxy also send OnWingSkill and show a per-skill
        // alert.
        Proto80400223 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400223)) as Proto80400223;
        AttackVO attackVO = new AttackVO();
        attackVO.attackId = proto.fighter_id;
        attackVO.skillId = proto.skill_id;
        attackVO.skillLvl = proto.skill_level;
        attackVO.targetPoint = new Vector2();
        attackVO.targetPoint.x = proto.skill_pixel_x;
        attackVO.targetPoint.y = proto.skill_pixel_y;
        attackVO.otherSkill = proto.type;//区分技能类型，1为状态BUFF,2为其他
        for (int i = 0; i < proto.target_list.Count; i++)
        {
            attackVO.targets.Add(proto.target_list[i].target_id);
        }
        //发布战斗消息
        FightPlay.getInstance().playOtherSkill(attackVO);
        if (attackVO.otherSkill != 1 && attackVO.attackId == PlayerData.getInstance().data.roleId)
        {
            AppFacade.getInstance().SendNotification("OnWingSkill", proto.skill_id);

            // Ids outside 420000001 to 420000007 still send the notification but show no alert.
            if (proto.skill_id == 420000001)
                OperateAlert.getInstance().show(LanUtil.getValue(106524));  //发送翅膀技能
            else if (proto.skill_id == 420000002)
                OperateAlert.getInstance().show(LanUtil.getValue(106525));  //一刀狙杀
            else if (proto.skill_id == 420000003)
                OperateAlert.getInstance().show(LanUtil.getValue(106526));  //幻影
            else if (proto.skill_id == 420000004)
                OperateAlert.getInstance().show(LanUtil.getValue(106527));  //破甲
            else if (proto.skill_id == 420000005)
                OperateAlert.getInstance().show(LanUtil.getValue(106528));  //凝视诅咒
            else if (proto.skill_id == 420000006)
                OperateAlert.getInstance().show(LanUtil.getValue(106529));  //扑灭枪炮
            else if (proto.skill_id == 420000007)
                OperateAlert.getInstance().show(LanUtil.getValue(106531));  //死亡诅咒

        }
    }

    /// <summary>
    /// 服务器推送 附近玩家更新信息
    /// </summary>
    /// <param name="bc"></param>
    private void onNearPlayerUpdate(object bc)
    {
        // Rebuilds the near list from scratch, leaving out the local role; each entry is marked
        // online and tagged with the local player's own sceneId.
        Proto80400233 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400233)) as Proto80400233;
        PlayerData.getInstance().data.friendList.nearList.Clear();
        for (int i = 0; i < proto.role_list.Count; i++)
        {
            if (proto.role_list[i].role_id != PlayerData.getInstance().data.roleId)
            {
                FriendVO vo = new FriendVO();
                vo.id = proto.role_list[i].role_id;
                vo.priority = FriendUtil.TYPE_NEAR;
                vo.isOnline = true;
                vo.name = proto.role_list[i].role_name;
                vo.posX = proto.role_list[i].location.pixel_x;
                vo.posY = proto.role_list[i].location.pixel_y;
                vo.name_color = proto.role_list[i].name_color;
                vo.lvl = proto.role_list[i].level;
                vo.sceneId = PlayerData.getInstance().data.sceneId;
                PlayerData.getInstance().data.friendList.nearList.Add(vo);
            }
        }
        if (TaskAndTeamPanel.instance != null)
        {
            TaskAndTeamPanel.instance.SetNearData();
        }
    }

    /// <summary>
    /// 是否可采集采集
    /// </summary>
    /// <param name="bc"></param>
    private void onCanCollect(object bc)
    {
        // State 0 or an error code does nothing, and a target that is not in the scene or has no
        // loaded avatar is skipped. Otherwise a prepare bar with argument 3 runs against the
        // target with GlobalVar.fight.onAttackTimer, the local gather action starts, the collect
        // action is sent, and a mounted player dismounts.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50401403 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50401403)) as Proto50401403;
            if (proto.state == 0) return;
            ThingPlayer player = ThingUtil.getThingById(proto.ai_id);
            if (player == null) return;
            if (player.avatar == null) return;
            SkillPrepare.getInstance().show(player, 3, GlobalVar.fight.onAttackTimer, "", false, -30);
            GlobalVar.player.animationControl.SetAction(7, 1, false);
            PlayerConnect.sCollectAction();
            if (GlobalVar.player.animationControl.IsRideOnMount()) GlobalVar.player.jumpDownMounts();
        }
    }

    /// <summary>
    /// 说话气泡
    /// </summary>
    /// <param name="bc"></param>
    private void onSpeakLabel(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400234 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400234)) as Proto80400234;

            // Shows the text above the mover with time 4 through a fresh SpeakPanel, calling Init
            // once its fields are set.
            new SpeakPanel() { text = proto.note, ID = proto.mover_id, time = 4 }.Init();
        }
    }

    /// <summary>
    /// 消失和显示特定角色(boss)
    /// </summary>
    /// <param name="bc"></param>
    private void onShowHideBoss(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            // Flag 1 hides hide_ai_id and makes it unselectable, then shows show_ai_id's name and
            // selects it; any other flag only re-shows and selects show_ai_id.
            Proto80400235 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400235)) as Proto80400235;
            if (proto.flag == 1)
            {
                ThingPlayer player = ThingUtil.getThingById(proto.hide_ai_id);
                if (player != null)
                {
                    // The avatar is toggled only when it is loaded; this is the same for the show
                    // branch.
                    if (player.avatar != null) player.avatar.gameObject.SetActive(false);
                    player.data.canSelect = false;
                }

                ThingPlayer thing = ThingUtil.getThingById(proto.show_ai_id);
                if (thing != null)
                {
                    string temp = proto.show_ai_name;
                    // The stored nickname is wrapped in the "[ff0000]...[-]" color markup, while
                    // updateDisplayName receives the plain name.
                    thing.data.nickname = string.Format("[ff0000]{0}[-]", temp);
                    thing.updateDisplayName(temp);
                    thing.selected = true;
                    AppFacade.getInstance().SendNotification("showNpcHead", thing.data);
                }
            }
            else
            {
                ThingPlayer player = ThingUtil.getThingById(proto.show_ai_id);
                if (player != null)
                {
                    if (player.avatar != null) player.avatar.gameObject.SetActive(true);
                    player.data.canSelect = true;
                    player.selected = true;
                    AppFacade.getInstance().SendNotification("showNpcHead", player.data);
                }
            }
        }
    }

    /// <summary>
    /// 67类型图片alert,待用
    /// </summary>
    /// <param name="bc"></param>
    private void ShowImageAlert(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400927 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400927)) as Proto80400927;
            // notify_type, as text, is the image key.
            ImageAlert.show(proto.notify_type.ToString(), 150);
        }
    }

    //增加bossBuff
    private void AddBossBuff(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400237 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400237)) as Proto80400237;
            // Passes fighter, buff id, proto.last and check tick to BossBuffControl with no scene
            // lookup; RemoveBossBuff undoes it by fighter and buff id.
            BossBuffControl.Instance.AddBuff(proto.fighter_id, proto.buff_id, proto.last, proto.check_tick);
        }
    }

    //移除bossBuff
    private void RemoveBossBuff(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400238 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400238)) as Proto80400238;
            BossBuffControl.Instance.RemoveBuff(proto.fighter_id, proto.buff_id);
        }
    }
}
}
