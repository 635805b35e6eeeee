/*
 * Holds the local player's role in a lazily created singleton. parsePlayerData decodes a
 * Proto80400101 message into a new RoleData and sets several global flags along the way. After
 * storing the role, it gives the role id to the default connection, sets the Warehouse function
 * from VIP and level, and asks the center server for the role's creation time. GetTimeComplete
 * hands that time to SDKInterface. baseSkill reads the stored role, so parsePlayerData must run
 * first.
 */
#region 模块信息

using System.Collections.Generic;
using Proto;
using UnityEngine;

#endregion

namespace AssemblyCSharp
{
    internal class PlayerData
    {
        public Dictionary<int, int> skill_attack_dis = new Dictionary<int, int>();
        private static PlayerData _instance;
        private RoleData _data;

        public static PlayerData getInstance()
        {
            if (_instance == null)
            {
                _instance = new PlayerData();
            }

            return _instance;
        }

        public RoleData data
        {
            get { return _data; }
            set { _data = value; }
        }

        public void parsePlayerData(byte[] ba)
        {
            Proto80400101 info = MsgUtil.unSerialize(ba, typeof(Proto80400101)) as Proto80400101;
            RoleData roleData = new RoleData();
            roleData.category = AnCategory.USER;
            roleData.kind = AnKind.PLAYER;
            roleData.chatScene = info.chat_scene;
            roleData.roleId = info.role_id;
            roleData.nickname = info.name;
            roleData.lvl = (int)info.level;
            roleData.gender = (int)info.sex;
            roleData.career = (int)info.career;
            // srcCid comes from career and gender, so both must be set before this line.
            roleData.srcCid = AnUtil.getUserCId(roleData.career, roleData.gender);
            roleData.sceneId = (int)info.scene_id;
            roleData.serverId = (int)info.server_id;
            roleData.serverPrev = info.server_prev;
            roleData.px = (int)info.pixel_x;
            roleData.py = (int)info.pixel_y;
            roleData.dir = (int)info.toward;
            roleData.hp = info.blood;
            roleData.maxHp = info.max_blood;
            roleData.mp = info.magic;
            roleData.maxMp = info.max_magic;
            roleData.pk_state = (int)info.pk_state;
            roleData.exp = info.experience;
            roleData.spd = info.speed / 100.0;
            roleData.vipType = (int)info.vip_type;
            roleData.teamVo.hasTeam = info.team_id > 0;
            roleData.factionVo.hasFaction = info.league_id > 0;
            roleData.factionVo.name = info.league_name;
            roleData.factionVo.index = info.league_id;

            roleData.wingId = info.wing_id;
            roleData.wingLvl = info.wing_level;

            roleData.space_id = info.space_id;
            roleData.talismanId = info.mw_id;

            // One grade for every 10 rank levels, starting at 1: mw_rank_level 0–9 gives grade 1
            // and 25 gives grade 3, using integer division.
            roleData.talismanGrade = info.mw_rank_level / 10 + 1;

            roleData.allIntensifyLvl = info.equip_refine_view_index;//全身强化等级
            roleData.soulId = info.soul_weapon;//外观
            roleData.clothId = info.cloth_shape;
            SwornUtil.isSworned = !(info.brother_id == 0);

            // floorOfPlayer is space_id minus one, so space_id 1 gives floor 0.
            ShuShanUtil.floorOfPlayer = info.space_id - 1;

            roleData.fighting = info.force;
            roleData.colorId = info.name_color;
            roleData.repelled = false;

            // A zero id means no item. Non-zero fashion and equipment ids become EquipVO entries
            // under slot key 2 for clothes and 11 for weapons. The role is new, so Add cannot meet
            // a duplicate key.
            if (info.fashion_clothes != 0)
            {
                EquipVO fashionClothes = new EquipVO();
                fashionClothes = fashionClothes.getInstanceEquipVo(fashionClothes, info.fashion_clothes.ToString());
                roleData.fashionList.Add(2, fashionClothes);
            }
            if (info.fashion_weapon != 0)
            {
                EquipVO fashionWeapon = new EquipVO();
                fashionWeapon = fashionWeapon.getInstanceEquipVo(fashionWeapon, info.fashion_weapon.ToString());
                roleData.fashionList.Add(11, fashionWeapon);
            }
            if (info.clothes_id != 0)
            {
                EquipVO equipClothes = new EquipVO();
                equipClothes = equipClothes.getInstanceEquipVo(equipClothes, info.clothes_id.ToString());
                roleData.equipList.Add(2, equipClothes);
            }
            if (info.weapon_id != 0)
            {
                EquipVO equipWeapon = new EquipVO();
                equipWeapon = equipWeapon.getInstanceEquipVo(equipWeapon, info.weapon_id.ToString());
                roleData.equipList.Add(11, equipWeapon);
            }
            // The current title goes under key 22 with type 1 and permant 1.
            if (info.cur_label != 0)
            {
                TitleVo title = new TitleVo();
                title.id = (int)info.cur_label;
                title.type = 1;
                title.permant = 1;
                roleData.titleList.Add(22, title);
            }
            //坐骑
            if (info.mount_sort > 0)
            {
                MountsData mountsData = new MountsData();
                mountsData.srcCid = info.mount_sort.ToString();
                mountsData.kind = AnKind.MOUNTS;
                mountsData.lvl = (int)info.mount_lvl;
                roleData.mountsData = mountsData;
            }
            //阵营ID
            if (info.camp_id != 0)
            {
                roleData.camp_id = (int)info.camp_id;
            }
            ((ConnectionManager.getConnection(ConnectionManager.DEFAULT)) as IMainConnection).setRoleId(info.role_id);
            roleData.instrumentList = info.magic_appliances;
            // _data must be set before the next call, which reads vipType and lvl back through
            // getInstance().data.
            _data = roleData;
            //公共操作
            MainWinUtil.OpenFunction("Warehouse", (getInstance().data.vipType != 0) && !(getInstance().data.lvl < NewBieUtil.openWarehouse));
            GetRoleCTime(info.role_id);
        }

        /// <summary>
        /// Builds the request from ServerConfig.center_server, ServerConfig.sign and the role id,
        /// then loads it as JSON with GetTimeComplete and GetTimeError as callbacks.
        /// </summary>
        private void GetRoleCTime(long roleId)
        {
            string param = "http://" + ServerConfig.center_server + "/hhsy/center/api.php?r=Rolecreatetime&server=" + ServerConfig.sign + "&role_id=" + roleId;
            SDKInterface.Print("sign="+ServerConfig.sign + " roleid="+roleId);
            LoadManager.getInstance().LoadJson(param, GetTimeComplete, roleId, GetTimeError, null, 2);
        }

        private void GetTimeComplete(LoadParam param)
        {
            // An empty reply, or running on the Windows web player, stops here and leaves
            // CreateRoleTime unchanged.
            if (param.text == "" || Application.platform == RuntimePlatform.WindowsWebPlayer)
                return;
            Dictionary<string,object> tempDic = MiniJSON.Json.Deserialize(param.text) as Dictionary<string,object>;
            SDKInterface.CreateRoleTime = JsonUtil.getInt64(tempDic,"create_time").ToString();
            // A create_time of 0 is replaced by the current Unix time from TimeTransform.GetUnix.
            if (JsonUtil.getInt64(tempDic,"create_time") == 0)
                SDKInterface.CreateRoleTime = TimeTransform.GetUnix();
            SDKInterface.Print("GetCTime=" + SDKInterface.CreateRoleTime);
            SDKInterface.UpdatePlayerInfo();
        }

        public int baseSkill
        {
            get
            {
                // Indexes BASIC_SKILL by career, and throws a NullReferenceException if no role
                // has been parsed yet.
                return SkillConst.BASIC_SKILL[_data.career] ;
            }
        }

        /// <summary>
        /// Load failures are ignored, so CreateRoleTime keeps its earlier value.
        /// </summary>
        private void GetTimeError(LoadRequest request)
        {
        }
    }
}
