/*
 * Data for user roles on top of AnData: career, VIP, server and scene, PK mode, equipment, fashion
 * and title slots, friends, faction, team, mount, pet and appearance ids. RoleData adds chat
 * scene, money and a vertigo flag; PlayerData fills it from the server.
 */
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
    public class UsData : AnData
    {
        // 角色职业
        public int career = 1;

		// 角色VIP
		public int vipType = 0;

        // 角色位置
        public int sceneId;

        // 角色服务器id
        public int serverId;

        public string serverPrev;

        /// <summary>
        /// 	1	启动 2	关闭
        /// </summary>

        public int fightState;

        // 1：和平模式
        // 2：全体模式
        // 3：组队模式
        // 4：帮派模式
        // 5：善恶模式
        public int pk_state;

        public int onLine;

        /// <summary>
        /// Keyed by slot: PlayerData uses 2 for clothes and 11 for weapons here and in fashionList,
        /// and 22 for the current title in titleList.
        /// </summary>
        public Dictionary<int, EquipVO> equipList = new Dictionary<int, EquipVO>();

        public Dictionary<int, EquipVO> fashionList = new Dictionary<int, EquipVO>();

        public Dictionary<int, TitleVo> titleList = new Dictionary<int, TitleVo>();

        /// <summary>
        /// These objects start non-null, so callers can use them right after the role is built.
        /// </summary>
        public FriendList friendList = new FriendList();

        public FactionVo factionVo = new FactionVo();

        public TeamVo teamVo = new TeamVo();

        public bool enable_Alpha = true;

        /// <summary>
        /// PlayerData leaves this null when mount_sort is not positive.
        /// </summary>
        public MountsData mountsData;

        /// <summary>
        /// 宠物ID
        /// </summary>
        public long petId;

        public bool isCollecting = false;

        // 1和平，2非和平
        public int camp_id;

        // 角色血量上限
        public int MaxBloodCap;

        // 角色当前血量
        public int currentHp;

        // 翅膀ID
        public int wingId;

        // 翅膀阶级
        public int wingLvl;

        // 结魂戒指ID
        public int talismanId;

        // 结魂戒指等级
        public int talismanGrade;

        // 守护纹等级
        public int allIntensifyLvl;

        //九字真经
        public ProtoPairObj masterpiece;

        /// <summary>
        /// 踪迹
        /// </summary>
        public int spoorId;

        /// <summary>
        /// 武器
        /// </summary>
        public int soulId;

        /// <summary>
        /// 衣服
        /// </summary>
        public int clothId;

        /// <summary>
        /// 五行属性列表
        /// </summary>
        public List<ProtoMagicAppliancesInfo> instrumentList = new List<ProtoMagicAppliancesInfo>();

        /// <summary>
        /// buff图标
        /// </summary>
        public int skillBuffIcon = 0;
    }

    /// <summary>
    /// PlayerData builds a new RoleData on every parsePlayerData call.
    /// </summary>
    public class RoleData : UsData
    {
        public int chatScene;

        public MoneyData moneyData = new MoneyData();

        public bool vertigo = false;
    }
}
