/*
 * Describes a request to open or close one UI module: a string key taken from the constants below,
 * an index, an action code and an optional target position. Callers build an instance and pass it
 * along. memberClubWindow below, for example, sends new ModuleParam(ModuleParam.PAY_WINDOW) with a
 * "menuOpen" notification. The class itself does nothing with these values beyond storing them at
 * construction.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		/// <summary>
		/// A plain holder: all four instance fields are public and writable, so anything holding an
		/// instance can change the key or the action after it is built.
		/// </summary>
		public class ModuleParam
		{
				/// <summary>
				/// Each string constant is a module key meant for the type field. Because they are
				/// const, the C# compiler copies the literal into every place that uses them, so
				/// code in another assembly keeps the old value until it is rebuilt. Match on the
				/// value, not the constant name, because casing varies from key to key, as with
				/// "pack", "Mall" and "PayWindow".
				/// </summary>
				public const string autoUpdate = "AutoUpdate";  //小策划临时测试
				public const string MYALERT = "myAlert";
				public const string CHANGENAMEPOPUP = "changeNamePopUp";
				public const string PLAYERDEADWINDOW = "PlayerDeadWindow";
				/// <summary>
				/// FUBEN_FAIL here and FUBEN_FAIL_WINDOW further down are two separate keys,
				/// "fubenFail" and "fuBenFailWindow". They differ in more than a suffix, including
				/// the casing of "Ben".
				/// </summary>
				public const string FUBEN_FAIL = "fubenFail";
				public const string PACK = "pack";
				public const string PACKVIEW = "packView";
				public const string SHOPBUYWINDOW = "ShopBuyWindow";
				public const string ITEMDETAIL = "itemDetail";
				public const string FLAUNT = "flaunt";
				public const string SHOP = "shop";
                /// <summary>
                /// This value starts with a capital letter and SHOP's does not. C# string == and
                /// switch are case-sensitive, so "mall" would not equal this key.
                /// </summary>
                public const string MALL = "Mall";
				public const string MALLBUYWINDOW = "MallBuyWindow";
                public const string MALLPRESENTWINDOW = "MallPresentWindow";
				public const string PAY_WINDOW = "PayWindow";
                public const string DAY_RECHARGE_WINDOW = "DayRechargeWindow";
				public const string PLAYER_INFO = "playerInfo";
				public const string FACTIONFIGHTINGWINDOW = "FactionFightingWindow";
				public const string FASHION = "fashion";
				public const string EQUIP_INTENSIFY = "equipintensify";
				public const string EQUIP_UPGRADE = "equipupgrade";
				public const string EQUIP_TOORANGE = "EquipToOrange";
				public const string EQUIP_TOFINE = "EquipToFine";
				public const string EQUIP_TOGOLD = "EquipToGold";
				public const string EQUIP_RESOLVE = "EquipResolve";
				public const string EQUIP_WASH = "equipwash";
                /// <summary>
                /// Names and values follow no single pattern here: COMPOUND holds "CompoundWindow"
                /// while EQUIP_INLAY holds "EquipInlay", so reference the constant rather than
                /// retyping the string from its name.
                /// </summary>
                public const string COMPOUND = "CompoundWindow";
                public const string EQUIP_VOLUME_WASH = "EquipVolumeWashWindow";
                public const string EQUIP_INLAY = "EquipInlay";
                public const string EQUIP_INHERIT = "EquipInherit";
                public const string EQUIP_BIND = "EquipBind";
				public const string ACTIVITY = "activity";
				public const string AUCTION = "auction";
				public const string ONSALEWINDOW = "OnSaleWindow";
				public const string ONBUYWINDOW = "OnBuyWindow";
				public const string MYAUCTIONWINDOW = "MyAuctionWindow";
				public const string ONCONTINUEWINDOW = "OnContinueWindow";
				public const string ACHIEVEMENT = "achievement";
				public const string RANKING = "ranking";
				public const string FRIEND = "friend";
				public const string MAIL = "mail";
				public const string NUMBER_WHEEL = "numberWheel";
				public const string WRITEMAIL = "writeMail";
				public const string VIP = "vip";
				public const string SKILL = "skill";
				public const string OTHERPLAYERINFO = "otherPlayerInfo";
				public const string MENUPOPUP_LIST = "menuPopUpList";
				public const string CHATINFOLIST = "ChatInfoList";
				public const string TEST = "test";
				public const string READ_MAIL = "readMail";//邮件面板
				public const string MAPWORLD = "mapWorld";

				/// <summary>
				/// Every value in this block starts with "faction", but related keys elsewhere do
				/// not. CREATE_FACTION_SHOP, for instance, holds "CreateFactionWindow".
				/// </summary>
				public const string FACTION = "faction";
				public const string FACTION_SHOP = "factionShop";
				public const string FACTION_WAR = "factionWarWindow";
				public const string FACTION_EXPRESS_CAR_WINDOW = "factionExpressCarWindow";
				public const string FACTION_EXPRESS_RANK_WINDOW = "factionExpressRankWindow";
		
				public const string CUTEPET = "cutePet";  //灵兽      
				public const string PET_GROW_UP = "PetGrowUp";
				public const string PET_FUSE = "PetFuse";
				public const string PET_FORGE_SOUL = "PetForgeSoul";
				public const string PET_SKILL_PANEL = "PetSkillPanel";
				public const string PET_EVOLUTION = "PetEvolution";

				public const string MOUNT = "mount";		//坐骑
				/// <summary>
				/// The constant name ends in SHOP but the value is "CreateFactionWindow".
				/// FACTIONCREATE below is a separate key, "factionCreate", so the two are not
				/// interchangeable.
				/// </summary>
				public const string CREATE_FACTION_SHOP="CreateFactionWindow";//创建战盟界面
				/// <summary>
				/// The value "tipsWindow" has no fashion part, so searching the values for
				/// "fashion" will not find this key.
				/// </summary>
				public const string FASHION_TIPS = "tipsWindow";//外观提示窗口
				public const string FASHION_AUTO = "fashionauto";//外观自动弹出
				public const string NPC_TALK = "npcTalk";//功能开放说话的面板
				public const string NOTICE_AUTO = "noticewindow";//活动公告自动弹出的面板
				public const string TITLE_AUTO = "titleauto";//称号自动弹出
                /// <summary>
                /// The keys in this run spell the prefix "fuBen", while FUBEN_CORNUCOPIA and
                /// several later keys use "fuben". A case-sensitive prefix test on either spelling
                /// matches only part of the set.
                /// </summary>
                public const string FUBEN_LIST = "fuBenList";
                public const string FUBEN_TEAM = "fuBenTeam";
                public const string FUBEN_RECRUIT = "fuBenRecruit";
                public const string FUBEN_RECRUIT_AVATAR = "fuBenRecruitAvatar";
				public const string FUBEN_MOPUP = "fuBenMopup";
				public const string FUBEN_ZHANYAO = "fuBenZhanYao";
				public const string FUBEN_FAIL_WINDOW="fuBenFailWindow";
				public const string DIVINE = "divine";
		public const string DIVINE_NOTICE="divinenotice";//占卜秘语自动弹出
				public const string FRIEND_POPUP = "friendPopUp";
				public const string WELFARE = "welfare";	//福利
				public const string FUBEN_CORNUCOPIA = "fubenCornucopia";	//聚宝盆副本
				
				public const string FACTION_LIST_WINDOW = "factionListWindow";	//战盟列表
				public const string FUBEN_DRAGON_ROAD = "fubenDragonRoad";      //飞龙密境副本
                public const string FUBEN_OVER = "fubenOver";
				public const string FUBEN_BUY_WINDOW = "fubenBuyWindow";
				public const string FUBEN_Five_WINDOW = "fubenFiveWindow";
                public const string NOMORETIPSWINDOW= "NoMoreTipsWindow";
				public const string ONLINEAWARDWINDOW="OnlineAwardWindow"; //在线领取
				public const string FACTIONDONATE="factionDonate"; 			//玩家捐献
				public const string FACTIONCREATE="factionCreate";			//玩家战盟创建
				public const string INTRODUCEWINDOW="introduceWindow";//简介界面
				public const string SETTING = "SettingWindow";		//设置界面
                public const string EATWINDOW = "EatWindow";		//吃瓶子面板
				public const string LOGINGIFT= "LoginGiftWindow";
				public const string TIPSPANEL= "TipsPanel";//气泡提示
				public const string UPDATE_RESOUTCE_BG="updateResourceBg";//局部资源更新
				public const string FACTION_AUTO_ACCEPT_WINDOW="FactionAutoAcceptWindow";//自动同意入帮

				/// <summary>
				/// AIFUBEN_RANK and AIFUBEN_TEAM extend the "aiFuBen" value with a suffix, so a
				/// StartsWith("aiFuBen") check matches all three keys.
				/// </summary>
				public const string AREA = "area"; //地区
				public const string AIFUBEN = "aiFuBen"; //AI副本
				public const string AIFUBEN_RANK="aiFuBenRank"; //AI副本排名
				public const string AIFUBEN_TEAM="aiFuBenTeam"; //AI副本队伍

				public const string CUSTOMSERVICE="customService";		//在线客服
				/// <summary>
				/// All five values from here to FESTIVAL_SERVER_ACTIVITY end in "ServerActivity".
				/// SPAN_LADDER and SPANRANK further down are separate keys that only share the
				/// "span"/"Span" start with SPAN_SERVER_ACTIVITY.
				/// </summary>
				public const string OPEN_SERVER_ACTIVITY="openServerActivity";		//开服活动
				public const string COMBINE_SERVER_ACTIVITY="combineServerActivity";//合服活动
				public const string SPAN_SERVER_ACTIVITY="spanServerActivity";//本服活动
				public const string DAILY_SERVER_ACTIVITY="dailyServerActivity";//每日活动
				public const string FESTIVAL_SERVER_ACTIVITY="festivalServerActivity";//节日狂欢
                
                public const string LIMITED_SALE = "limitedSale";		//限时折扣

                public const string FIRSTCHARGE = "FirstCharge";
                public const string NUMBER_INPUT = "numberInput";

				public const string FACTION_PROTECT = "factionProtect";	//战盟守卫战
				public const string FACTION_PROTECT_RANK = "factionProtectRank";	//战盟守卫战排行

				public const string SHUSHAN = "shuShan"; //鼠山
				public const string VENDETTARECORD = "VendettaRecord"; //仇杀记录
				public const string MUDDLESOUL = "muddleSoul";//混元之灵

				public const string DAILY_TASK_WINDOW = "DailyTaskWindow";        //福利-日常任务
				public const string LEVELAWARD = "LevelAward"; //福利-等級奖励
				public const string COR_FUBEN_RANK = "corFubenRank"; //聚宝盆排名
				public const string DISCOUNTBUYWINDOW = "DiscountBuyWindow"; //限时折扣购买面板



				public const string ZHANYAO_AWARD= "zhanYaoAward"; //占妖副本面版
				public const string COMPAREWIN = "CompareWindow";  //发表说说的界面


			public const string SACRIFICE_WINDOW = "SacrificeWindow"; //祭祀界面
			public const string SACRIFICE_INTRO_PANEL = "SacrificeIntroPanel"; //祭祀介绍界面



			public const string WEALTHYFROMSKYWINDOW = "WealthyFromSkyWindow"; //天降财宝活动



			public const string TOWARDSWELKINWINDOW = "TowardsWelkinWindow"; //烽火苍穹活动界面
			public const string TowardsWelkinRankWin = "TowardsWelkinRankWin"; //烽火苍穹活动排行榜



				public const string GREEN_FIELD_WINDOW = "greenFieldWindow"; //绿野仙踪


				public const string WINGWINDOW	              = "wingWindow";//翅膀
				public const string WING_ILLUSION             = "wingIllusion";//翅膀幻化界面	

				
				public const string FUND_WINDOW	             = "FundWindow";//基金
				public const string ACCRUAL_RECHARGE_WINDOW  = "accrualRechareWindow";//累充礼包
				public const string PANIC_BUYING             = "panicBuying";//限时抢购


                /// <summary>
                /// These two values are upper case, and OPEN_BOX_TIPS keeps its underscores, unlike
                /// the camel-cased keys around them. Use the constant, not a retyped string.
                /// </summary>
                public const string OPEN_BOX = "OPENBOX";//开启宝箱
				public const string OPEN_BOX_TIPS = "OPEN_BOX_TIPS";//开启宝箱提示界面

				public const string VIP_FASHION_OUTDATE_WINDOW     = "VipAndFashionOutDateWindow";  //VIP和时装过期界面


		public const string ALLTASKDONETIP = "AllTaskDone"; //全部任务完成提示 



		public const string FACTION_LIST_POPUP = "factionListPopup";//战盟列表界面（弹出）


		public const string WONDER_ACTIVITY_WINDOW = "WonderActivityWindow";        //不同活动

		public const string POINTS_SHOP_WINDOW = "pointsshopwindow";//积分商店


		public const string TOPWARRANKWINDOW = "TopWarRankWindow"; //战神榜排行
		public const string SELFDELIVERYWINDOW = "SelfDeliveryWindow"; //自动押送界面
		public const string DeliveryAwardWindow = "DeliveryAwardWindow"; //押送奖励

		public const string CHOOSE_TASK_WINDOW = "chooseTaskWindow";
		public const string LOOP_TASK_WINDOW = "loopTaskWindow";

		public const string ChangeLifeWindow = "ChangeLifeWindow"; //转生
		public const string BossMainWindow = "BossMainWindow"; //BOSS系统


		public const string EQUIPQUENCHING = "EquipQuenching";

	    /***********************星云装备仓库,藏宝图***************************/
		public const string WAREHOUSE = "Warehouse";//装备仓库
		/// <summary>
		/// TREASURE through CHEST_OPEN_WINDOW form one set of keys. TREASUREHUNT through
		/// HUNT_CHEST_OPEN_WINDOW further down form a parallel set with different values, such as
		/// "TreasureStock" against "TreasureHuntStock".
		/// </summary>
		public const string TREASURE = "Treasure";//藏宝图
		public const string TREASURE_PREVIEW = "TreasurePreview";//领取物品，预览界面
		public const string TREASURE_STOCK = "TreasureStock";//藏宝仓库界面
		public const string CHEST_OPEN_WINDOW = "ChestOpenWindow";//橙装开启界面
		public const string FactionSkill = "FactionSkillWindow";//阵营技能面板

		public const string FLY_UP_WINDOW = "flyUpWindow"; // 飞升面板
		public const string TRAINING = "Training";//外观修炼
		public const string EXCHANGE_WINDOW = "ExchangeWindow";  //兑换界面
		public const string FECARINFO_WINDOW ="FECarInfoWindow"; //战盟斩获界面

        public const string CHOOSE_FLOWER_WINDOW = "chooseFlowerWindow";////赠送鲜花选择鲜花
        
        /******************婚姻界面*******************/
		public const string GodsentMarriageWindow="GodsentMarriageWindow";//神赐婚礼界面
        public const string MARRIAGE = "marriage";//婚姻界面

		public const string TIPSMEDICIAN = "tipsmedician"; //神医提示

		public const string FACTION_SIEGE_STORE = "factionsiegestore"; //战盟攻占商人商店界面
		public const string FACTION_SIEGE_ACTION_WINDOW = "factionsiegeaction"; //战盟攻占活动界面
		public const string FACTION_WAREHOUSE = "FactionWarehouse"; //战盟仓库界面
		public const string TRADE = "Trade";
        

        //巅峰对决界面
        public const string PEAK_VS = "peakVS";//巅峰对决
        public const string PEAK_VS_CREATE_TEAM = "peakVsCreateTeam";//创建队伍
        public const string PEAK_VS_JOIN_TEAM = "peakVsJoinTeam";//加入队伍
        public const string PEAK_VS_BID = "peakVsBid";//投票
        public const string PEAK_VS_REQUEST = "peakVsRequest";//申请审批
        public const string PEAK_VS_STATE = "peakVsState";//战斗状态
        public const string PEAK_VS_RECORD = "peakVsRecord";//战况
        public const string PEAK_VS_MY_BID = "peakVsMyBid";//我的投票
        public const string PEAK_VS_RANK = "peakVsRank";//巅峰对决排行

        public const string PEAK_VS_COMBAT_INFO = "peakVsCombatInfo";//战力排名
        public const string PEAK_VS_RESULT = "peakVsResult";//结算
        public const string PEAK_VS_TEAM_INFO = "peakVsTeamInfo";//巅峰对决队伍信息

        //宿缘界面
        public const string SWORN = "Sworn";

        public const string MAGICTOWER = "MagicTower";//魔道塔

		public const string TALISMANUPGRADE = "TalismanUpgrade";//法宝升级界面
		public const string TALISMANSOULE = "TalismanSoul";//法宝魂石界面

		public const string EXTREME_VIP = "ExtremeVIP"; //至尊会员

		public const string MOUNT_ILLUSION = "MountIllusion"; //坐骑幻化
		public const string USEEGGFUSE = "UseEggFuse"; //金蛋抽奖界面
		public const string UPDATEFUSE = "UpdateFuse"; //金蛋升级界面
        public const string GETSKILLWINDOW = "GetSkillWindow"; //获得技能界面
        public const string MIXSKILLWINDOW = "MixSkillWindow"; //合成技能界面
        public const string MIXSKILLPANEL = "MixSkillPanel";//合成技能
        public const string AllSKILLPANEL = "AllSkillPanel"; //所有技能

		public const string MIXSUCCESS = "MixSuccess"; //进阶成功界面
		public const string MOUNT_EQUIP = "MountEquip";//坐骑装备
		public const string MECOMPOUND = "MECompound";//坐骑材料合成


		public const string ARTIFACT = "Artifact";//神器界面

		public const string FASHIONBOX = "FashionBox";//时装暴射界面


		public const string SPINPURCHASE = "SpinPurchase";//幸运转盘购买
		public const string SPINRECHARGE = "SpinRecharge";//幸运转盘充值

		public const string MASTERPIECE = "Masterpiece";////战魂界面 
		/// <summary>
		/// The trailing comments from HUNTER to HUNTERAWARD are identical, but each constant has
		/// its own value, from "Hunter" to "HunterAward", so they select different keys.
		/// </summary>
		public const string HUNTER = "Hunter";//寻访系统    
		public const string HUNTERSHOP = "HunterShop";//寻访系统    
		public const string HONORSHOP = "HonorShop";//寻访系统  
		public const string MEDALSHOP = "MedalShop";//寻访系统  
		public const string BRAVESHOP = "BraveShop";//寻访系统  
		public const string HUNTERRANK = "HunterRank";//寻访系统    
		public const string HUNTERAWARD = "HunterAward";//寻访系统    
		

		public const string LOVEGIFT = "LoveGift";//爱心礼包
		public const string DOWNLOADGETGIFT = "DownloadGetGift";//下载立即领取礼包
		public const string HEART = "Heart";//宝贝心愿界面


		/*****************战魂战盟战变部分*****************/
		public const string FACTION_VS = "factionVS";         //战盟对决主界面
        public const string FACTION_VS_RESULT = "FactionVsResult";//战盟大乱斗结算
        public const string OTHER_FACTION_INFO="otherFactionInfo"; //查看其他战盟信息
		public const string FACTION_VS_BID = "factionVsBid";         //投票界面
        public const string FACTION_VS_MY_BID = "factionVsMyBid";//我的投票界面
        public const string FACTION_RACE_RESULT = "factionRaceResult";//战盟争霸结算
        public const string FACTION_VS_RECORD = "factionVsRecord";//战斗记录界面
        /// <summary>
        /// FACTION_VS_RANK and FACTION_VS_RANK2 are distinct keys, "factionVsRank" and
        /// "factionVsRank2". A StartsWith test on the first would also match the second.
        /// </summary>
        public const string FACTION_VS_RANK = "factionVsRank";//战盟大乱斗排名
        public const string FACTION_VS_RANK2 = "factionVsRank2";//比拼界面排名
		/******************七天日轮基金界面***************/
		public const string SPANRANK = "SpanRank";//七天日轮界面

		public const string SPOOR = "Spoor"; //寻踪界面
		public const string SPOOR_ILLUSION = "SpoorIllusion"; //寻踪幻化界面

		public const string GODRING = "GodRing"; //战戒装备界面

		public const string TREASUREPAVILION = "TreasurePavilion";//藏宝阁

		public const string MASTERPIECE_TALENT = "MasterpieceTalent";//战魂天赋
		public const string REBATE = "Rebate";//装备返利
		public const string PROPSALE = "PropSale";//道具特惠
		
		public const string MASTERPIECE_SOUL = "MasterpieceSoul";//战魂魂库

		public const string MOUNTAIN_KING = "mountainKingWindow";//山大王

		public const string SOULWEAPON = "SoulWeapon";//魂器界面
		public const string PIFENG = "PiFeng"; //披风界面
		public const string PIFENGCARVING = "PiFengCarving"; //披风纹章界面
		public const string TREASUREHUNT = "TreasureHunt";           //探宝界面
		public const string TREASUREHUNT_PREVIEW = "TreasureHuntPreview";     //领取物品，预览界面
		public const string TREASUREHUNT_STOCK = "TreasureHuntStock";       //探宝仓库界面
		public const string HUNT_CHEST_OPEN_WINDOW = "HuntChestOpenWindow";     //橙装开启界面
        public const string BINDGIFT = "BindGift";//绑定礼包
        public const string RECHARGELUCKY = "RechargeLucky";//累充抽奖界面
        public const string LUCKYSHOP = "LuckyShop";//累充道具兑换界面

        public const string FIGHT_SOUL = "FightSoul";//战魂界面
        /// <summary>
        /// The constant is named INSTRUMENT, but its value is "MagicAppliances", while
        /// INSTRUMENTSMELT and INSTRUMENTSEAL use "Instrument". A lookup by the word "Instrument"
        /// would miss this key.
        /// </summary>
        public const string INSTRUMENT = "MagicAppliances"; //法器界面

        public const string INSTRUMENTSMELT = "InstrumentSmelt";//法器洗炼
        public const string INSTRUMENTSEAL = "InstrumentSeal";//法器封印

        public const string SPAN_LADDER = "SpanLadder";//跨服天梯界面

        public const string SCRATCH_CARD = "scratchCard";//刮刮卡界面
        public const string PRIZELISTPREVIEW = "prizeListPreview";

		public const string QUARTET_TASK_WINDOW = "QuartetTaskWindow";       //转生师四环任务

        public const string MONEYCAT = "MoneyCat";//财神
        public const string MONEYCAT_EXCHANGE_WINDOW = "MoneyCatExchangeWindow";//财神兑换
        public const string MONEYCAT_AWARD_WINDOW = "MoneyCatAwardWindow";//财神奖励界面

        public const string CHOOSEPET = "choosePetWindow";   //灵兽选择底栏

		//会员俱乐部
		public const string MEMBER_CLUB = "memberClub";

		//活动界面礼包大转盘抽奖界面
		public const string GIFTBAGDIAL = "GiftBagDial";

		/// <summary>
		/// These are the intended values for the action field. ACTION_AUTO is 0, the same as the
		/// constructor default, so an instance built without an action argument carries
		/// ACTION_AUTO.
		/// </summary>
		public const int ACTION_AUTO = 0;
				public const int ACTION_OPEN = 1;
				public const int ACTION_CLOSE = 2;

				/// <summary>
				/// Holds the module key, normally one of the string constants above. The
				/// constructor stores whatever it is given, null included, and nothing here checks
				/// it against the list.
				/// </summary>
				public string type;
				/// <summary>
				/// Stored exactly as passed, 0 by default, with no range check here.
				/// </summary>
				public int index;
				/// <summary>
				/// Meant to hold ACTION_AUTO, ACTION_OPEN or ACTION_CLOSE, but it is a plain int
				/// and any value, such as 5, is kept unchanged.
				/// </summary>
				public int action;
				/// <summary>
				/// Copied from the optional vector argument, or set to Vector3.zero when none is
				/// given.
				/// </summary>
				public Vector3 targetPos;


				/*int actionType:
				0:代表点开自动执行，如果已经存在则点击关闭
				1:点击就执行为打开
				2:点击就执行为关闭
				*/


				public ModuleParam(string type, int index = 0, int action = 0, MyVector mv=null)
				{
						// index and action both default to 0. For example, new
						// ModuleParam(ModuleParam.SHOP) yields type "shop", index 0, action
						// ACTION_AUTO and a zero targetPos.
						this.type = type;
						this.index = index;
						this.action = action;
				
						// Only x, y and z are read from mv, once, at construction. With mv at x 1,
						// y 2, z 3 the result is targetPos (1, 2, 3). Vector3 is a struct, so
						// later changes to mv do not reach targetPos.
						if(mv!=null){
								targetPos = new Vector3(mv.x,mv.y,mv.z);
						}else{
								// A null mv gives (0, 0, 0), so a zero targetPos can come either
								// from a missing vector or from one at the origin. Nothing stored
								// here tells the two apart.
								targetPos = Vector3.zero;
						}
					    
						
				}
		}
}
