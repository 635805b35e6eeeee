/*
 * Holds hundreds of named string values in one class, grouped by game feature under section
 * comments, and has no logic of its own. Each member is a public const string, so any code that
 * names a member gets the literal copied into its own compiled output. Many features pair an S_
 * member with an R_ member whose values differ in the first letter, next to unprefixed, A_ or L_
 * members for other names. C# string equality is ordinal and case-sensitive, so the value text,
 * down to letter case, is what tells two names apart; the member name is only a handle for it.
 */
namespace AssemblyCSharp
{
    /// <summary>
    /// Has no fields other than constants and no methods, so it carries no state. C# makes each
    /// const implicitly static, and members are read through the type, as NotiConst.START_UP. Being
    /// constants, the values can serve as case labels in a switch over a string, which static
    /// readonly fields cannot. Code in another assembly keeps the literal it was compiled with
    /// until it is rebuilt, so a changed value here does not reach that code on its own.
    /// </summary>
    public class NotiConst
    {
        //主界面相关
        public const string START_UP = "startUp";
        /// <summary>
        /// Values in this group are mostly camelCase spellings of the member names, as MENU_OPEN
        /// holds "menuOpen", but not all of them: HIDE_ALL holds "hideAllMainPanel" and
        /// SHOW_MINI_ANNNOUNCE holds "showAnnounce". Code that builds or compares raw strings must
        /// use the value shown, not a string rebuilt from the member name.
        /// </summary>
        public const string MENU_OPEN = "menuOpen";
        public const string REFRESH_ROLE_DATA = "refreshRoleData";
        /// <summary>
        /// Showing and hiding use two separate names rather than one name with a flag.
        /// SHOW_NPC_HEAD is "showNpcHead" and HIDE_NPC_HEAD is "hideNpcHead", so code that reacts
        /// to both must handle both strings. The same split holds for the experience panel pair
        /// below.
        /// </summary>
        public const string SHOW_NPC_HEAD = "showNpcHead";
        public const string HIDE_NPC_HEAD = "hideNpcHead";
        public const string HIDE_BOSS_HEAD = "hideBossHead";
        public const string SHOW_TASK = "showTask";
        public const string GET_FASHION_DRESS = "getFashionDress";
        public const string NOTICE_ICON_OPEN = "noticeIconOpen";
        public const string SHOW_EXP_PANEL = "showExpPanel";
        public const string HIDE_EXP_PANEL = "hideExpPanel";
        /// <summary>
        /// UPDATE_NPC_HP ("updateNpcHp") and UPDATE_PLAYER_HP ("updatePlayerHp") differ only in the
        /// middle word. A comparison has to use the whole value, because a test on the "Hp" ending
        /// alone matches both.
        /// </summary>
        public const string UPDATE_NPC_HP = "updateNpcHp";
        public const string HIDE_TOP_MENU = "hideTopMenu";
        /// <summary>
        /// HIDE_TASK_AND_TEAM holds "hideTaskAndTeam" and HIDE_TASK_TEAM holds "hideTaskTeam".
        /// These are two different strings, so an exact comparison against one never matches the
        /// other, even though the member names read almost alike.
        /// </summary>
        public const string HIDE_TASK_AND_TEAM = "hideTaskAndTeam";
        public const string UPDATE_MAP_LABEL = "updateMapLabel";
        /// <summary>
        /// The three player stat names share the prefix "updatePlayer": "updatePlayerHp",
        /// "updatePlayerMp" and "updatePlayerExp". A StartsWith test on that prefix picks up all
        /// three, so telling them apart needs a full comparison.
        /// </summary>
        public const string UPDATE_PLAYER_HP = "updatePlayerHp";
        public const string UPDATE_PLAYER_MP = "updatePlayerMp";
        public const string UPDATE_PLAYER_EXP = "updatePlayerExp";
        public const string HIDE_ALL = "hideAllMainPanel";
        public const string HIDE_TASK_TEAM = "hideTaskTeam";
        public const string HIDE_MINI_CHAT = "hideMiniChat";
        /// <summary>
        /// "sPlayerJump" is a prefix of "sPlayerJumpOver". Ordinal equality keeps the two apart,
        /// but a StartsWith check on the shorter value also matches the longer one. S_PLAYER_SLIDE
        /// has no "Over" counterpart in this class.
        /// </summary>
        public const string S_PLAYER_JUMP = "sPlayerJump";
        public const string S_PLAYER_JUMP_OVER = "sPlayerJumpOver";
        public const string S_PLAYER_SLIDE = "sPlayerSlide";
        /// <summary>
        /// S_FUBEN_RANK_DATA holds the camelCase "sFubenRankData". The S_AIFUBEN_ group further
        /// down stores its values in upper case with underscores, so the two styles cannot be
        /// compared after any case change without care.
        /// </summary>
        public const string S_FUBEN_RANK_DATA = "sFubenRankData";
        public const string HOOK_ICON_STATE = "hookIconState";
        public const string CHANGE_HOOK_STATES = "changeHookStates";
        public const string S_SERVER_TIME = "sServerTime";
        public const string R_UPDATE_SINGLE_ICON_TIPS = "rUpdateSingleIconTips";
        /// <summary>
        /// HIDE_SETTING_ICON holds "hideSettingIcon", and the member HideSettingIcon further down
        /// holds "HideSettingIcon". The values differ only in the case of the first letter, so
        /// ordinal equality treats them as two names and a case-insensitive comparison would merge
        /// them. C# identifiers are case-sensitive, which is why both member names can exist side
        /// by side.
        /// </summary>
        public const string HIDE_SETTING_ICON = "hideSettingIcon";
        public const string IGNORE_TIPS_ITEM = "ignoreTipsItem";
        /// <summary>
        /// The value ends in "Iconinfo" with a lower-case i, so a caller that writes "sTipIconInfo"
        /// by hand does not match it under case-sensitive equality.
        /// </summary>
        public const string S_TIP_ICON_INFO = "sTipIconinfo";
        public const string S_CLICK_TIP_ICON = "sClickTipIcon";
        public const string HIDE_OR_SHOW_BOTTOM = "hideOrShowBottom";
        /// <summary>
        /// S_BATTLE_MODE and R_BATTLE_MODE follow the plain pairing: "sBattleMode" and
        /// "rBattleMode" differ only in the first letter. S_SLAUGHTER and R_SLAUGHTER below follow
        /// the same shape.
        /// </summary>
        public const string S_BATTLE_MODE = "sBattleMode";
        public const string R_BATTLE_MODE = "rBattleMode";
        public const string SHOW_MINI_MAP = "showMiniMap";
        public const string S_SLAUGHTER = "sSlaughter";
        public const string R_SLAUGHTER = "rSlaughter";
        public const string SHOW_MINI_ANNNOUNCE = "showAnnounce";
        /// <summary>
        /// SHOW_BOSS_SKILL_BAR holds "showBossSkillBar". It is a separate name from SHOW_BOSS_MODEL
        /// further down ("showBossModel"), so neither value matches the other.
        /// </summary>
        public const string SHOW_BOSS_SKILL_BAR = "showBossSkillBar";

        //场景相关
        public const string HOOK_SHOW = "hook_show";
        /// <summary>
        /// Here the pair does not differ only in the first letter: S_SCENE_CHANGE is "sSceneChange"
        /// and R_SCENE_CHANGED is "rSceneChanged". Replacing the leading s with r gives
        /// "rSceneChange", which matches neither member.
        /// </summary>
        public const string S_SCENE_CHANGE = "sSceneChange";
        public const string R_SCENE_CHANGED = "rSceneChanged";
        /// <summary>
        /// SCENE_ENTER holds "sceneEnter". It is distinct from S_EnterScene further down, whose
        /// value is "sEnterScene", although both use the same two words.
        /// </summary>
        public const string SCENE_ENTER = "sceneEnter";
        /// <summary>
        /// These two values use underscores inside the string ("hide_VipIcon", "change_monster"),
        /// unlike their camelCase neighbours. The underscores and the capital V belong to the
        /// value, so any comparison must include them.
        /// </summary>
        public const string HIDEVIPICON = "hide_VipIcon";
        public const string CHANGE_MONSTER = "change_monster";

        //主界面快速通道
        public const string S_GET_OPENED_MODULES = "sGetOpenedModules";
        /// <summary>
        /// SHOW_SURFACE_ICON has no S_ prefix, yet its value "sShowNewIcon" starts with s. The
        /// first letter of a value therefore does not tell which prefix group a member belongs to.
        /// </summary>
        public const string SHOW_SURFACE_ICON = "sShowNewIcon";


        //聊天
        public const string S_CONNECT_CHATSERVER = "sConnectChatServer";
        /// <summary>
        /// The public and private send values share the prefix "sSendMsg" ("sSendMsgPublic",
        /// "sSendMsgPrivate"). The horn and flaunt senders below ("sSendHornMsg", "sSendFlauntMsg")
        /// do not share that prefix, so a prefix test on "sSendMsg" picks up only these two.
        /// </summary>
        public const string S_SENDMSG_PUBLIC = "sSendMsgPublic";
        public const string S_SENDMSG_PRIVATE = "sSendMsgPrivate";
        /// <summary>
        /// The unified and private history pairs each swap only the first letter, for example
        /// "sPrivHsitoryMsg" and "rPrivHsitoryMsg". The letters inside the values are exactly as
        /// written here, so a literal typed from the member name would not match.
        /// </summary>
        public const string S_UNIFHISTORY_MSG = "sUnifHsitoryMsg";
        public const string R_UNIFHISTORY_MSG = "rUnifHsitoryMsg";
        public const string S_PRIVHISTORY_MSG = "sPrivHsitoryMsg";
        public const string R_PRIVHISTORY_MSG = "rPrivHsitoryMsg";
        /// <summary>
        /// Voice messages form one pair, "sVoiceMsg" and "rVoiceMsg". The member names spell VOICR,
        /// but only the values take part in string comparison.
        /// </summary>
        public const string S_VOICR_MSG = "sVoiceMsg";
        public const string R_VOICR_MSG = "rVoiceMsg";
        public const string S_SENDHORNMSG = "sSendHornMsg";

        public const string S_SENDFLAUNTMSG = "sSendFlauntMsg";
        /// <summary>
        /// The four chat kinds share the prefix "chatMsg" and differ in the last word: Normal,
        /// Horn, Broadcast and Private. Each needs its own exact comparison, because a StartsWith
        /// test on "chatMsg" matches all four.
        /// </summary>
        public const string CHAT_MSG_NORMAL = "chatMsgNormal";
        public const string CHAT_MSG_HORN = "chatMsgHorn";
        public const string CHAT_MSG_BROADCAST = "chatMsgBroadcast";
        public const string CHAT_MSG_PRIVATE = "chatMsgPrivate";
        /// <summary>
        /// A single value, "chatOpenClose", stands for both directions here. The show/hide pairs
        /// above use two strings instead, so handling this one needs state or data beyond the name
        /// itself.
        /// </summary>
        public const string CHAT_OPEN_CLOSE = "chatOpenClose";
        public const string CHAT_OPEN_PRIVATECHAT = "chatOpenPrivtae";
        public const string CHAT_NOTICE_CHANGE = "chatNoticeChange";
        public const string CHAT_SELECT_MENU = "chatSelectMenu";
        /// <summary>
        /// CHAT_CLEAR_MSG has no S_ prefix in its member name, but its value is "sClearMsg". Code
        /// that compares values sees no sign of which group the member was declared in.
        /// </summary>
        public const string CHAT_CLEAR_MSG = "sClearMsg";
        //飘字
        public const string S_SEND_FLAUNT = "sSendFlaunt";
        public const string S_SEND_HORN = "sSendHorn";
        /// <summary>
        /// S_GET_FLAUNTINFO and R_GET_FLAUNTINFO pair by first letter ("sGetFlauntInfo",
        /// "rGetFlauntInfo"). LVL_UP ("lvlUp") and S_BUY_HORN ("sBuyHorn") have no counterpart in
        /// this class.
        /// </summary>
        public const string S_GET_FLAUNTINFO = "sGetFlauntInfo";
        public const string R_GET_FLAUNTINFO = "rGetFlauntInfo";
        public const string LVL_UP = "lvlUp";
        public const string S_BUY_HORN = "sBuyHorn";
		
		/// <summary>
		/// In the mail group the member names spell MIAL while the values spell Mail, for example
		/// "sMailList" and "rMailList". The list, detail, attachment, delete and send pairs each
		/// differ only in the first letter.
		/// </summary>
		public const string S_MIALLIST = "sMailList";
		public const string R_MIALLIST = "rMailList";
		public const string S_MIALDETAIL_INFO = "sMailDetailInfo";
		public const string R_MIALDETAIL_INFO = "rMailDetailInfo";
		public const string S_PUTITEM_INMAIL = "sPutItemInMail";
		public const string S_MAIL_SUBMITATTACHMENT = "sSubmitAttachment";
		public const string R_MAIL_SUBMITATTACHMENT = "rSubmitAttachment";
        /// <summary>
        /// "sSubmitAttachment" and "sSubmitAllAttachment" differ by the inserted "All", so neither
        /// is a prefix of the other. Unlike their member names, neither value contains "Mail".
        /// </summary>
        public const string S_MAIL_SUBMITALLATTACHMENT = "sSubmitAllAttachment";
        public const string R_MAIL_SUBMITALLATTACHMENT = "rSubmitAllAttachment";
		public const string S_DELETEMAIL = "sDeleteMail";
		public const string R_DELETEMAIL = "rDeleteMail";
		public const string S_SEND_MAIL = "sSendMail";
		public const string R_SEND_MAIL = "rSendMail";
		/// <summary>
		/// HAVE_NEW_MAIL ("haveNewMail") has no S_ or R_ form in this class.
		/// </summary>
		public const string HAVE_NEW_MAIL = "haveNewMail";
		
		/// <summary>
		/// The skill list and skill upgrade names pair by first letter: "sSkillList"/"rSkillList"
		/// and "sSkillUpgrade"/"rSkillUpgrade".
		/// </summary>
		public const string S_SKILL_LIST = "sSkillList";
		public const string R_SKILL_LIST = "rSkillList";
		public const string S_SKILL_UPGRADE = "sSkillUpgrade";
		public const string R_SKILL_UPGRADE = "rSkillUpgrade";
		 
        public const string UPDATE_SKILL_EQUIP_STATE = "updateSkillEquipState";
        /// <summary>
        /// UPDATE_SKILL_SCHEME ("updateSkillScheme") and S_CHANGE_SKILLSCHEME
        /// ("sChangeSkillScheme") share their last two words but differ from the start, so no
        /// prefix or suffix test on the verb alone links them. S_SELECTED_SKILL holds
        /// "sSelectSkill", without the "ed".
        /// </summary>
        public const string UPDATE_SKILL_SCHEME = "updateSkillScheme";
		public const string S_CHANGE_SKILLSCHEME = "sChangeSkillScheme";
		public const string S_SELECTED_SKILL = "sSelectSkill";
        /// <summary>
        /// S_CHANGE_SKILL_POS holds "changeSkillPos" with no leading s. A lookup that rebuilds the
        /// value from the member's S_ prefix therefore does not find it.
        /// </summary>
        public const string S_CHANGE_SKILL_POS = "changeSkillPos";
		
		/// <summary>
		/// The VIP info, gift and VIP card names pair by first letter, for example "sVipInfo" and
		/// "rVipInfo". R_GET_GIFTS_ERROR ("rGetGiftsError") has no S_ counterpart, and "rGetGifts"
		/// is its prefix.
		/// </summary>
		public const string S_VIP_INFO = "sVipInfo";
		public const string R_VIP_INFO = "rVipInfo";
		public const string S_GET_GIFTS = "sGetGifts";
		public const string R_GET_GIFTS = "rGetGifts";
        public const string R_GET_GIFTS_ERROR = "rGetGiftsError";
        public const string S_BUY_VIPCARD = "sBuyVipCard";
		public const string R_BUY_VIPCARD = "rBuyVipCard";
		/// <summary>
		/// UPDATE_VIP_TYPE ("updateVipType") and CHANGE_VIP_TYPE ("changeVipType") are separate
		/// names, with no S_ or R_ form in this class.
		/// </summary>
		public const string UPDATE_VIP_TYPE = "updateVipType";
		public const string CHANGE_VIP_TYPE = "changeVipType";

		//其他  
		public const string S_GETFASHION = "sGetFashion";
        /// <summary>
        /// "sGetFashion" (S_GETFASHION) is a prefix of "sGetFashionPrice" (S_GET_FASHION_PRICE, in
        /// the fashion group), so only full equality keeps them apart. The use pair below is
        /// "sUseFashion"/"rUseFashion".
        /// </summary>
        public const string R_GETFASHION = "rGetFashion";
        public const string S_USEFASHION = "sUseFashion";
        public const string R_USEFASHION = "rUseFashion";

        /// <summary>
        /// "sGetVipPrice" and "rGetVipPrice" pair by first letter. R_VIPUPGRADE ("rVipUpgrade")
        /// just below has no S_ counterpart in this class.
        /// </summary>
        public const string S_GETVIPPRICE = "sGetVipPrice";
        public const string R_GETVIPPRICE = "rGetVipPrice";

        public const string R_VIPUPGRADE = "rVipUpgrade";

        /// <summary>
        /// The value keeps the upper-case "VIP" ("sExtremeVIP", "rExtremeVIP"), while other values
        /// here write "Vip". Under case-sensitive equality "sExtremeVip" would not match.
        /// </summary>
        public const string S_EXTREME_VIP = "sExtremeVIP";
        public const string R_EXTREME_VIP = "rExtremeVIP";

        //阿瓦隆伙伴
        public const string S_GET_MOUNTINFO = "sGetMountInfo";
        /// <summary>
        /// The mount info and evolution names pair by first letter: "sGetMountInfo"/"rGetMountInfo"
        /// and "sMountEvolution"/"rMountEvolution".
        /// </summary>
        public const string R_GET_MOUNTINFO = "rGetMountInfo";
        public const string S_MOUNT_EVOLUTION = "sMountEvolution";
        public const string R_MOUNT_EVOLUTION = "rMountEvolution";

        /// <summary>
        /// The mount values capitalise Off ("sGetOffMount"), while the equipment pair
        /// S_GETOFF_EQUIP further down uses "sGetoffEquip". Matching either one requires its exact
        /// case.
        /// </summary>
        public const string S_SITON_MOUNT = "sSitonMount";
        public const string R_SITON_MOUNT = "rSitonMount";
        public const string S_GETOFF_MOUNT = "sGetOffMount";
        public const string R_GETOFF_MOUNT = "rGetOffMount";

        public const string S_CHOOSE_MOUNT = "sChooseMount";
        public const string R_CHOOSE_MOUNT = "rChooseMount";


        /// <summary>
        /// "sOtherPetMountInfo" and "sGetOtherInfo" are separate names and neither is a prefix of
        /// the other. The member names spell PEI, but the values read "Pet".
        /// </summary>
        public const string S_OTHER_PEIMOUNTINFO = "sOtherPetMountInfo";
        public const string R_OTHER_PEIMOUNTINFO = "rOtherPetMountInfo";
        public const string S_GET_OTHERINFO = "sGetOtherInfo";
        public const string R_GET_OTHERINFO = "rGetOtherInfo";

        /// <summary>
        /// S_PET_EGG_FUSE ("sPetEggFuse") is a different string from S_FUSE_PETS ("sFusePet") in
        /// the fuse group, although both member names mention fusing.
        /// </summary>
        public const string S_PET_EGG_FUSE = "sPetEggFuse";
        public const string R_PET_EGG_FUSE = "rPetEggFuse";
        public const string S_GET_PEIINFO = "sGetPetInfo";
        public const string R_GET_PEIINFO = "rGetPetInfo";

        public const string S_GET_PETLIST = "sGetPetLIst";
        public const string R_GET_PETLIST = "rGetPetLIst";

        public const string S_CHANGE_PETNAME = "sChangePetName";
        public const string R_CHANGE_PETNAME = "rChangePetName";
        public const string S_FREE_PETLIFE = "sFreePetLife";
        public const string R_FREE_PETLIFE = "rFreePetLife";
        /// <summary>
        /// S_FIGHTORSITE_PET ("sFightOrSitePet") has no R_ counterpart, unlike the rename and free
        /// pairs just above.
        /// </summary>
        public const string S_FIGHTORSITE_PET = "sFightOrSitePet";

        /// <summary>
        /// The grow-up names pair by first letter: "sPromotoPetGrowUp"/"rPromotoPetGrowUp" and
        /// "sGetPetGrowUp"/"rGetPetGrowUp".
        /// </summary>
        public const string S_PROMOTO_PETGROWUP = "sPromotoPetGrowUp";
        public const string R_PROMOTO_PETGROWUP = "rPromotoPetGrowUp";
        public const string S_GET_PETGROWUP = "sGetPetGrowUp";
        public const string R_GET_PETGROWUP = "rGetPetGrowUp";

        public const string S_GET_PETSOUL = "sGetPetSoul";
        public const string R_GET_PETSOUL = "rGetPetSoul";
        public const string S_UPDATE_PETSOUL = "sUpdatePetSoul";
        public const string R_UPDATE_PETSOUL = "rUpdatePetSoul";
        /// <summary>
        /// R_REALIZE_PETSKILLERROR ("rRealizePetSkillError") extends "rRealizePetSkill", so a
        /// StartsWith test on the success value also accepts the error value.
        /// </summary>
        public const string S_REALIZE_PETSKILL = "sRealizePetSkill";
        public const string R_REALIZE_PETSKILL = "rRealizePetSkill";
        public const string R_REALIZE_PETSKILLERROR = "rRealizePetSkillError";

        public const string S_GET_PETSKILLLIST = "sGetPetSkillList";
        public const string R_GET_PETSKILLLIST = "rGetPetSkillList";
        /// <summary>
        /// The member names spell SLILL, but the values read "sGetPetSkillPackList" and
        /// "rGetPetSkillPackList". Neither value is a prefix of "sGetPetSkillList".
        /// </summary>
        public const string S_GET_PETSLILLPACKLIST = "sGetPetSkillPackList";
        public const string R_GET_PETSLILLPACKLIST = "rGetPetSkillPackList";
        /// <summary>
        /// S_LOCK_PETSKILL and the four S_ add/eat names that follow have no R_ partner next to
        /// them. R_ADD_PETSKILLLIST, R_EAT_PETSKILLLIST, R_ADD_PETSKILLPACK and R_EAT_PETSKILLPACK
        /// appear after the revised requests. No R_ counterpart for the lock name appears in the
        /// class.
        /// </summary>
        public const string S_LOCK_PETSKILL = "sLockPetSkill";
        public const string S_ADD_PETSKILLLIST = "sAddPetSkillList";
        public const string S_EAT_PETSKILLLIST = "sEatPetSkillList";
        public const string S_ADD_PETSKILLPACK = "sAddPetSkillPack";
        public const string S_EAT_PETSKILLPACK = "sEatPetSkillPack";
        //改版后的四个请求
        public const string S_PETSKILL_EAT = "sPetSkillEat";
        public const string S_FUSE_ALLSKILL = "sFuseAllSkill";

        public const string R_ADD_PETSKILLLIST = "rAddPetSkillList";
        public const string R_EAT_PETSKILLLIST = "rEatPetSkillList";
        public const string R_ADD_PETSKILLPACK = "rAddPetSkillPack";
        public const string R_EAT_PETSKILLPACK = "rEatPetSkillPack";
        /// <summary>
        /// The list-eat and the two move pairs follow the plain pattern, for example
        /// "sMovePetSkillPack" and "rMovePetSkillPack".
        /// </summary>
        public const string S_LIST_EAT_LIST = "sListEatList";
        public const string R_LIST_EAT_LIST = "rListEatList";
        public const string S_MOVE_PETSKILLPACK = "sMovePetSkillPack";
        public const string R_MOVE_PETSKILLPACK = "rMovePetSkillPack";
        public const string S_MOVE_PETSKILLLIST = "sMovePetSkillList";
        public const string R_MOVE_PETSKILLLIST = "rMovePetSkillList";
        //改版后的响应
        public const string R_PETSKILL_EAT = "rsPetSkillEat";
        public const string R_FUSE_ALLSKILL = "rFuseAllSkill";

        /// <summary>
        /// SELECT_PET holds "selectePet". ADD_PET_SKILL and DEL_PET_SKILL ("addPetSkill",
        /// "delPetSkill") have no S_ or R_ form in this class.
        /// </summary>
        public const string SELECT_PET = "selectePet";
        public const string ADD_PET_SKILL = "addPetSkill";
        public const string DEL_PET_SKILL = "delPetSkill";

        // 融合相关数据
        public const string S_FUSE_PETS = "sFusePet";
        /// <summary>
        /// In the fuse group several values do not echo their member names: S_FUSE_PETS is
        /// "sFusePet", S_GET_FUSE_DATA is "sFuseAdd" and S_CREATE_PET_SKILL is "sCreateSkill". Only
        /// the value takes part in comparison.
        /// </summary>
        public const string R_FUSE_PETS = "rFusePet";
        public const string S_GET_FUSE_DATA = "sFuseAdd";
        public const string S_FUSE_BUY = "sFuseBuy";
        public const string S_SEND_PROTECT = "sSendProtect";
        public const string S_DELETE_SKILL = "sDeleteSkill";
        /// <summary>
        /// "sAddSkill" and "sDeleteSkill" are separate from "sAddPetSkillList" and the other
        /// pet-skill list names above. No prefix relation links them.
        /// </summary>
        public const string S_ADD_SKILL = "sAddSkill";
        public const string S_GET_LUCK = "sGetLuck";
        public const string S_CREATE_PET_SKILL = "sCreateSkill";
        public const string S_CHOOSE_PET_SKILL = "sChoosePetSkill";

        /// <summary>
        /// S_MIX_BOOK ("sMixBook"), R_FUSE_PETSUSS ("rFusePetSuss") and SET_PETLISTINDEX
        /// ("setPetListIndex") stand alone, with no partner under the other prefix.
        /// </summary>
        public const string S_MIX_BOOK = "sMixBook";
        public const string R_FUSE_PETSUSS = "rFusePetSuss";
        public const string SET_PETLISTINDEX = "setPetListIndex";


        public const string R_REMOVE_FUSEPET = "rRemoveFusePet";
        public const string S_PET_MOVE = "sPetMove";
        /// <summary>
        /// ENBALE_CHANGENAME_BTN holds "enableChangeNameBtn". The member and the value spell the
        /// first word differently, so searching the source for the value does not find the member.
        /// </summary>
        public const string ENBALE_CHANGENAME_BTN = "enableChangeNameBtn";

       //提纯部分数据通知
        public const string EAT_CHECK_ALL = "eatCheckAll";
        public const string EAT_SELECTED_SKILL = "eatSelectedSkill";
        //吞噬技能
        public const string S_EAT_PET_SKILL = "sEatPetSkill";
        public const string RESET_EAT_ITEM = "resetEatItem";
        public const string UPDATE_CUR_SKILL = "updateCurSkill";



        //共用消息（材料表面货币界面）
        public const string S_PANEL_MONEY = "S_PANEL_MONEY";
        /// <summary>
        /// These values are written in upper case and match the member names exactly
        /// ("S_PANEL_MONEY", "R_PANEL_MONEY"). They are not the camelCase form used by most
        /// neighbours.
        /// </summary>
        public const string R_PANEL_MONEY = "R_PANEL_MONEY";
        /// <summary>
        /// The mount illusion names pair by first letter, for example "sUnlockMountAppearance" and
        /// "rUnlockMountAppearance". The get pair is spelled "sGetMounIllusion"/"rGetMounIllusion",
        /// and a caller must copy that spelling exactly.
        /// </summary>
        public const string S_GET_MOUNT_ILLUSION_INFO = "sGetMounIllusion";
        public const string S_UNLOCK_MOUNT_APPEARANCE = "sUnlockMountAppearance";
        public const string S_SELECT_MOUNT_ILLUSION = "sSelectMountIllusion";
        public const string S_RELIEVE_MOUNT_ILLUSION = "sRelieveMountIllusion";

        public const string R_GET_MOUNT_ILLUSION_INFO = "rGetMounIllusion";
        public const string R_UNLOCK_MOUNT_APPEARANCE = "rUnlockMountAppearance";
        public const string R_SELECT_MOUNT_ILLUSION = "rSelectMountIllusion";
        public const string R_RELIEVE_MOUNT_ILLUSION = "rRelieveMountIllusion";

        /// <summary>
        /// LOOK_MOUNT_ILLUSION_INFO begins with a capital L ("LookMountIllusionInfo"), while
        /// REFRESH_MOUNT_ILLUSION_DATA begins in lower case ("refreshMountIllusiondata", with a
        /// lower-case d).
        /// </summary>
        public const string LOOK_MOUNT_ILLUSION_INFO = "LookMountIllusionInfo";
        public const string REFRESH_MOUNT_ILLUSION_DATA = "refreshMountIllusiondata";
        //--------------------------------------------------------------------------------物品系统
        //背包
        public const string S_GET_PACK_INFO = "sGetPackInfo";
        /// <summary>
        /// The pack group has eight S_/R_ pairs that differ only in the first letter, for example
        /// "sOpenPackCell"/"rOpenPackCell". USE_PACK_THING is the exception in wording: its values
        /// are "sUsePackItem" and "rUsePackItem".
        /// </summary>
        public const string R_GET_PACK_INFO = "rGetPackInfo";
        public const string S_GET_PACK_CELL_OPEN_INFO = "sGetPackCellOpenInfo";
        public const string R_GET_PACK_CELL_OPEN_INFO = "rGetPackCellOpenInfo";
        public const string S_OPEN_PACK_CELL = "sOpenPackCell";
        public const string R_OPEN_PACK_CELL = "rOpenPackCell";
        public const string S_PACK_SORT = "sPackSort";
        public const string R_PACK_SORT = "rPackSort";
        public const string S_QUENCHINGITEM = "sQuenchingItem";
        public const string R_QUENCHINGITEM = "rQuenchingItem";
        public const string S_USE_PACK_THING = "sUsePackItem";
        public const string R_USE_PACK_THING = "rUsePackItem";
        public const string S_DROP_PACK_ITEM = "sDropPackItem";
        public const string R_DROP_PACK_ITEM = "rDropPackItem";
        public const string S_SELL_ITEM = "sSellItem";
        public const string R_SELL_ITEM = "rSellItem";

        
        /// <summary>
        /// These pack and item update values start with a capital letter, for example
        /// "PackCountChange" and "UpdatePackList". ON_BAG_SELECTED starts in lower case
        /// ("onBagSelected"), so each value must be matched with its own case.
        /// </summary>
        public const string PACK_COUNT_CHANGE = "PackCountChange";
        public const string UPDATE_PACK_LIST = "UpdatePackList";
        public const string UPDATE_PACK_ITEM = "UpdatePackItem";
        public const string UPDATE_FASHION_ITEM = "UpdateFashionItem";
        public const string UPDATE_WAREHOUSE_ITEM = "UpdateWarehoueItem";
        public const string UPDATE_TREASURE_ITEM = "UpdateWarehoueItem";
        public const string UPDATE_TREASUREHUNT_ITEM = "UpdateTreasureHuntItem"; 
        /// <summary>
        /// REFRESH_PACK_ITEM ("RefreshPackItem") and UPDATE_PACK_ITEM ("UpdatePackItem") are two
        /// different names. PACK_ITEM_DEL ("PackItemDel") is a third, separate one.
        /// </summary>
        public const string REFRESH_PACK_ITEM = "RefreshPackItem";
        public const string PACK_ITEM_DEL = "PackItemDel";
        /// <summary>
        /// UPDATE_MONEY is "UpdateMoney" and UPDATE_GOLD, in the mount equipment group, is
        /// "updateGold". Both the word and the case of the first letter differ.
        /// </summary>
        public const string UPDATE_MONEY = "UpdateMoney";
        public const string ON_BAG_SELECTED = "onBagSelected";

        /// <summary>
        /// S_SALE_ALL_ITEM ("sSaleAllItem") is a different string from S_SELL_ITEM ("sSellItem")
        /// above. It has no R_ partner.
        /// </summary>
        public const string S_SALE_ALL_ITEM = "sSaleAllItem";


        //领取部分
        public const string S_GETDAILINFO = "sGetDailInfo";
        /// <summary>
        /// The daily pairs are "sGetDailInfo"/"rGetDailInfo" and "sUseDail"/"rUseDail", each
        /// differing only in the first letter.
        /// </summary>
        public const string R_GETDAILINFO = "rGetDailInfo";
        public const string S_USEDAIL = "sUseDail";
        public const string R_USEDAIL = "rUseDail";

        //登陆有礼
        public const string S_IS_HAVE_LOGIN_GIFT = "sIsHaveLoginGift";
        /// <summary>
        /// The login gift group has three pairs, IS_HAVE, OBTAIN and GET, for example
        /// "sObtainLoginGift" and "rObtainLoginGift". UPDATE_LOGIN_GIFT ("updateLoginGift") stands
        /// alone.
        /// </summary>
        public const string R_IS_HAVE_LOGIN_GIFT = "rIsHaveLoginGift";
        public const string S_OBTAIN_LOGIN_GIFT = "sObtainLoginGift";
        public const string R_OBTAIN_LOGIN_GIFT = "rObtainLoginGift";
        public const string S_GET_LOGIN_GIFT = "sGetLoginGift";
        public const string R_GET_LOGIN_GIFT = "rGetLoginGift";
        public const string UPDATE_LOGIN_GIFT = "updateLoginGift";

        public const string AFTERCONTROLSUIT = "afterComtrolSuit";
        /// <summary>
        /// PACK_LIST_ITEM_INIT_FINISH ("packListItemInitFinish") is separate from
        /// WAREHOUSE_ITEM_INIT_FINISH ("warehouseItemInitFinish") in the warehouse group, so each
        /// list's completion has its own value.
        /// </summary>
        public const string PACK_LIST_ITEM_INIT_FINISH = "packListItemInitFinish";

        //改名卡
        public const string S_CHANGE_ROLE_NAME = "sChangeRoleNameByCard";
        /// <summary>
        /// The pack item tips pair follows the first-letter pattern: "sOpenPackItemTips" and
        /// "rOpenPackItemTips".
        /// </summary>
        public const string S_OPEN_PACK_ITEM_TIPS = "sOpenPackItemTips";
        public const string R_OPEN_PACK_ITEM_TIPS = "rOpenPackItemTips";
        //--------------------------------------------------------------------------------拍卖行



        public const string S_AUCTION_SEARCH_INFO = "sAuctionSearchInfo";
        /// <summary>
        /// The auction group pairs each S_ value with an R_ value that differs only in the first
        /// letter, for example "sAuctionOnBuy" and "rAuctionOnBuy".
        /// </summary>
        public const string R_AUCTION_SEARCH_INFO = "rAuctionSearchInfo";
        public const string S_AUCTION_ON_SALE = "sAuctionOnSale";
        public const string R_AUCTION_ON_SALE = "rAuctionOnSale";
        public const string S_AUCTION_ON_BUY = "sAuctionOnBuy";
        public const string R_AUCTION_ON_BUY = "rAuctionOnBuy";
        public const string S_MY_AUCTION_INFO = "sMyAuctionInfo";
        public const string R_MY_AUCTION_INFO = "rMyAuctionInfo";
        /// <summary>
        /// "sGetBackAuctionItem" and "sGetBackAllAuctionItem" differ by the inserted "All", so
        /// neither is a prefix of the other.
        /// </summary>
        public const string S_GET_BACK_AUCTION_ITEM = "sGetBackAuctionItem";
        public const string R_GET_BACK_AUCTION_ITEM = "rGetBackAuctionItem";
        public const string S_CONTINUE_AUCTION_ITEM = "sContinueAuctionItem";
        public const string R_CONTINUE_AUCTION_ITEM = "rContinueAuctionItem";
        public const string S_GET_LAST_AUCTION_PRICE = "sGetLastAuctionPrice";
        public const string R_GET_LAST_AUCTION_PRICE = "rGetLastAuctionPrice";
        public const string S_GET_BACK_ALL_AUCTION_ITEM = "sGetBackAllAuctionItem";
        public const string R_GET_BACK_ALL_AUCTION_ITEM = "rGetBackAllAuctionItem";
        /// <summary>
        /// The two click names start with a capital C ("ClickAuctionMainType",
        /// "ClickAuctionSubType"), unlike the lower-case auction values above.
        /// </summary>
        public const string CLICK_AUCTIONMAINTYPE  = "ClickAuctionMainType";
        public const string CLICK_AUCTIONSUBTYPE = "ClickAuctionSubType";


        //--------------------------------------------------------------------------------穿戴界面部分
        public const string UPDATE_BODY_EQUIP_LIST = "UpdateBodyEquipList";
        public const string R_UPDATE_BODY_EQUIP_LIST = "rUpdateBodyEquipList";
        public const string UPDATE_BODY_EQUIP = "UpdateBodyEquip";
        public const string R_UPDATE_BODY_EQUIP = "rUpdateBodyEquip";
        /// <summary>
        /// TRANS_EQUIP_INFO ("TransEquipInfo") has no S_ or R_ form in this class.
        /// </summary>
        public const string TRANS_EQUIP_INFO = "TransEquipInfo";


        //--------------------------------------------------------------------------------强化
        public const string S_GET_INTENSIFY_EQUIP_INFO = "sGetIntensifyEquipInfo";
        /// <summary>
        /// The intensify names pair by first letter:
        /// "sGetIntensifyEquipInfo"/"rGetIntensifyEquipInfo" and
        /// "sIntensifyEquip"/"rIntensifyEquip".
        /// </summary>
        public const string R_GET_INTENSIFY_EQUIP_INFO = "rGetIntensifyEquipInfo";
        public const string S_INTENSIFY_EQUIP = "sIntensifyEquip";
        public const string R_INTENSIFY_EQUIP = "rIntensifyEquip";
        //-------------------------------------------------------------------------------进阶
        public const string S_GET_UPGRADE_EQUIP_INFO = "sGetUpgradeEquipInfo";
        public const string R_GET_UPGRADE_EQUIP_INFO = "rGetUpgradeEquipInfo";
        public const string S_UPGRADE_EQUIP = "sUpgradeEquip";
        public const string R_UPGRADE_EQUIP = "rUpgradeEquip";
        /// <summary>
        /// "sExUpgradeEquip" is a separate string from "sUpgradeEquip" above. Neither is a prefix
        /// of the other, because "Ex" comes before "Upgrade".
        /// </summary>
        public const string S_EXUPGRADE_EQUIP = "sExUpgradeEquip";
        public const string R_EXUPGRADE_EQUIP = "rExUpgradeEquip";
        //----------------------------------------------------------------------------穿装备部分
        public const string S_GETON_EQUIP = "sGetonEquip";
        public const string R_GETON_EQUIP = "rGetonEquip";
        /// <summary>
        /// These values write "off" in lower case ("sGetoffEquip", "rGetoffEquip"), while
        /// S_GET_OFF_EQUIP in the mount equipment group is "sGetOffEquip". Because equality is
        /// case-sensitive, these are two names that differ only in one letter's case.
        /// </summary>
        public const string S_GETOFF_EQUIP = "sGetoffEquip";
        public const string R_GETOFF_EQUIP = "rGetoffEquip";
        //----------------------------------------------------------------------------绑定
        public const string S_EQUIP_DETAIL = "sEquipDetail";
        /// <summary>
        /// "sEquipDetail" and "sEquipBind" pair with "rEquipDetail" and "rEquipBind" by first
        /// letter.
        /// </summary>
        public const string R_EQUIP_DETAIL = "rEquipDetail";
        public const string S_EQUIP_BIND = "sEquipBind";
        public const string R_EQUIP_BIND = "rEquipBind";
        //--------------------------------------------------------------------------------精炼
        public const string S_REFINE_EQUIP = "S_REFINE_EQUIP";
        /// <summary>
        /// The refine and equipment-source values repeat their member names in upper case, for
        /// example "GET_EQUIP_ON_BODY". They must be written in that exact form.
        /// </summary>
        public const string R_REFINE_EQUIP = "R_REFINE_EQUIP";
        public const string GET_EQUIP_ON_BODY = "GET_EQUIP_ON_BODY";
        public const string GET_EQUIP_ON_PACK = "GET_EQUIP_ON_PACK";
        //-------------------------------------------------------------------------
        //洗炼
        public const string S_EQUIP_WASH_INFO = "sEquipWashInfo";
        /// <summary>
        /// "sEquipWash" is a prefix of both "sEquipWashInfo" and "sEquipWashSave", so only full
        /// equality tells the three apart.
        /// </summary>
        public const string R_EQUIP_WASH_INFO = "rEquipWashInfo";
        public const string S_EQUIP_WASH = "sEquipWash";
        public const string R_EQUIP_WASH = "rEquipWash";
        public const string S_EQUIP_WASH_SAVE = "sEquipWashSave";
        public const string R_EQUIP_WASH_SAVE = "rEquipWashSave";
        /// <summary>
        /// WASH_LOCK_NOTI holds "washlockNoti", with a lower-case l in the middle.
        /// </summary>
        public const string WASH_LOCK_NOTI = "washlockNoti";
        //-------------------------------------------------------------------------
        //宝石镶嵌
        public const string S_ADDJEWEL = "sAddJewel";
        /// <summary>
        /// The three jewel requests ("sAddJewel", "sReplaceJewel", "sRemoveJewel") share a single
        /// R_ name, "rInlayEquip". INLAY_WATING ("InlayWating") and ONDRAGIMAGEEND
        /// ("OnDragImageEnd") start with capitals.
        /// </summary>
        public const string S_REPLACEJEWEL = "sReplaceJewel";
        public const string S_REMOVEJEWEL = "sRemoveJewel";
        public const string INLAY_WATING = "InlayWating";
        public const string R_INLAYEQUIP = "rInlayEquip";
        public const string ONDRAGIMAGEEND = "OnDragImageEnd";
        /// <summary>
        /// "sEquipInherit" and "rEquipInherit" pair by first letter.
        /// </summary>
        public const string S_EQUIP_INHERIT = "sEquipInherit";
        public const string R_EQUIP_INHERIT = "rEquipInherit";
        //----------------------------------------------------
        public const string SENDEQUIPLIST = "SendEquipList";
        //装备分解
        public const string S_TOORANGE = "s_ToOrange";
        /// <summary>
        /// The resolve group puts an underscore after the leading letter, for example
        /// "s_ToOrange"/"r_ToOrange" and "s_ResolveEquip"/"r_ResolveEquip". The underscore is part
        /// of each value.
        /// </summary>
        public const string R_TOORANGE = "r_ToOrange";
        public const string S_TOFINE = "s_ToFine";
        public const string R_TOFINE = "r_ToFine";
        public const string S_TOGOLD = "s_ToGold";
        public const string R_TOGOLD = "r_ToGold";
        public const string S_RESOLVEEQUIP = "s_ResolveEquip";
        public const string R_RESOLVEEQUIP = "r_ResolveEquip";
        //-------------------------------------------------------------------------
        //新手相关--物资购买
        //获得玩家六围属性
        public  const string S_GET_PLAYER_PROPERTY_INFO = "sGetPlayerPropertyInfo";
        //获取随机昵称
        public  const string S_GET_PLAYER_RANDOM_NAME = "sGetPlayerRandomName";
        //获取随机昵称返回
        public  const string R_GET_PLAYER_RANDOM_NAME = "rGetPlayerRandomName";
		
        //--------------------------------------------------------------------------------商店系统
        public const string S_GET_SHOP_INFO = "sGetShopInfo";
        /// <summary>
        /// Most shop names pair by first letter. R_BUY_BACK_OTHER_LIST ("rBuybackOtherList") and
        /// S_GET_NPC_SHOP_INFO ("sGetNpcShopInfo") have no partner in this class.
        /// </summary>
        public const string R_GET_SHOP_INFO = "rGetShopInfo";
        public const string S_SHOP_BUY = "sShopBuy";
        public const string R_SHOP_BUY = "rShopBuy";
        /// <summary>
        /// The buy-back values write "back" in lower case. "sBuyback" is a prefix of
        /// "sBuybackList", so only full equality separates them.
        /// </summary>
        public const string S_BUY_BACK = "sBuyback";
        public const string R_BUY_BACK = "rBuyback";
        public const string S_BUY_BACK_LIST = "sBuybackList";
        public const string R_BUY_BACK_LIST = "rBuybackList";
        public const string R_BUY_BACK_OTHER_LIST = "rBuybackOtherList";
        public const string S_SHOP_ITEM_PRICE = "sShopItemPrice";
        public const string R_SHOP_ITEM_PRICE = "rShopItemPrice";
        public const string S_GET_NPC_SHOP_INFO = "sGetNpcShopInfo";
        public const string S_BUY_NPC_SHOP_ITEM = "sBuyNpcShopItem";
        public const string R_BUY_NPC_SHOP_ITEM = "rBuyNpcShopItem";
        //--------------------------------------------------------------------------------商城系统
		public const string S_GET_MALL_INFO = "sGetMallInfo";
		/// <summary>
		/// The mall names pair by first letter, for example "sMallPresent" and "rMallPresent".
		/// </summary>
		public const string R_GET_MALL_INFO = "rGetMallInfo";
		public const string S_MALL_BUY = "sMallBuy";
        public const string R_MALL_BUY = "rMallBuy";
        public const string S_MALL_PRESENT = "sMallPresent";
        public const string R_MALL_PRESENT = "rMallPresent";
        /// <summary>
        /// CLICK_MALL_ITEM holds "clickMallList", and BUY_INFO and REFRESH_LEFT_NUM hold "buyInfo"
        /// and "refreshLeftNum". Only the values are compared.
        /// </summary>
        public const string CLICK_MALL_ITEM = "clickMallList";
        public const string BUY_INFO = "buyInfo";
        public const string REFRESH_LEFT_NUM = "refreshLeftNum";
        //--------------------------------------------------------------------------------领取奖励（目前用于排行榜第一、成就奖励）
        public const string S_GET_ACHIEVEMENT_INFO = "sGetAchievementInfo";
        /// <summary>
        /// The achievement pairs differ in the first letter. NEW_ACHIEVEMENT_NOTI
        /// ("newAchievementNoti") stands alone.
        /// </summary>
        public const string R_GET_ACHIEVEMENT_INFO = "rGetAchievementInfo";
        public const string S_GET_ACHIEVEMENT_AWARD = "sGetAchievementAward";
        public const string R_GET_ACHIEVEMENT_AWARD = "rGetAchievementAward";
        public const string NEW_ACHIEVEMENT_NOTI = "newAchievementNoti";
        /// <summary>
        /// The value mixes camelCase with underscores: "clickAchievement_Type_List".
        /// </summary>
        public const string CLICK_ACHIEVEMENT_TYPE_LIST = "clickAchievement_Type_List";

        //--------------------------------------------------------------------------------活动界面部分
        public const string S_GET_ACTIVITY_LIST_INFO = "sGetActivityListInfo";
        /// <summary>
        /// "sGetActivityListInfo" and "sGetActivityInfo" are separate strings, and
        /// S_GET_ACTIVITY_DATA in the later activity group ("sGetActivityData") is a third one.
        /// </summary>
        public const string R_GET_ACTIVITY_LIST_INFO = "rGetActivityListInfo";
        public const string S_GET_ACTIVITY_INFO = "sGetActivityInfo";
        public const string R_GET_ACTIVITY_INFO = "rGetActivityInfo";
        public const string S_CLICK_ACTIVITY = "sClickActivity";
        public const string R_CLICK_ACTIVITY = "rClickActivity";
        /// <summary>
        /// UPDATE_ACTIVITY_LIST, CLICK_ACTIVITY_LIST and PLAY_WINMAIN_ICON_EFFECTS have no S_ or R_
        /// form in this class.
        /// </summary>
        public const string UPDATE_ACTIVITY_LIST = "updateActivityList";
        public const string CLICK_ACTIVITY_LIST = "clickActivityList";
        public const string PLAY_WINMAIN_ICON_EFFECTS = "playWinMainIconEffects";
        /// <summary>
        /// This pair uses the underscore style "s_"/"r_" after the first letter, unlike the
        /// activity names above.
        /// </summary>
        public const string S_GETTOWARDSWELKINQUALIFY = "s_GetTowardsWelikinQulify";
        public const string R_GETTOWARDSWELKINQUALIFY = "r_GetTowardsWelikinQulify";
        //--------------------------------------------------------------------------------在线奖励
		public const string S_GET_ONLINE_AWARD_INFO = "sGetOnlineAwardInfo";
		/// <summary>
		/// "sGetOnlineAward" is a prefix of "sGetOnlineAwardInfo". ONLINE_AWARD_NOTI
		/// ("onlineAwardNoti") stands alone.
		/// </summary>
		public const string R_GET_ONLINE_AWARD_INFO = "rGetOnlineAwardInfo";
		public const string S_GET_ONLINE_AWARD = "sGetOnlineAward";
        public const string R_GET_ONLINE_AWARD = "rGetOnlineAward";
        public const string ONLINE_AWARD_NOTI = "onlineAwardNoti";

		//--------------------------------------------------------------------------------排行榜
		public const string S_GET_RANKLIST = "sGetRankList";
		/// <summary>
		/// The rank names pair by first letter: "sGetRankList"/"rGetRankList" and
		/// "sSetRankingModel"/"rSetRankingModel".
		/// </summary>
		public const string R_GET_RANKLIST = "rGetRankList";	
		public const string S_SET_RANKINGMODEL = "sSetRankingModel";
		public const string R_SET_RANKINGMODEL = "rSetRankingModel";
        //--------------------------------------------------------------------------------每日活动
        //副本战意
        public const string S_AIFUBEN_RANKDATA = "S_AIFUBEN_RANKDATA";
        /// <summary>
        /// These values repeat their member names in upper case, for example "R_AIFUBEN_INFO".
        /// S_AIFUBEN_SINGLE has no R_ partner.
        /// </summary>
        public const string R_AIFUBEN_RANKDATA = "R_AIFUBEN_RANKDATA";
        public const string S_AIFUBEN_REWARD = "S_AIFUBEN_REWARD";
        public const string R_AIFUBEN_REWARD = "R_AIFUBEN_REWARD";
        public const string S_AIFUBEN_INFO = "S_AIFUBEN_INFO";
        public const string R_AIFUBEN_INFO = "R_AIFUBEN_INFO";
        public const string S_AIFUBEN_SINGLE = "S_AIFUBEN_SINGLE";
        //宝箱秘境
        public const string S_OPENBOX_REWARD = "S_OPENBOX_REWARD";
        /// <summary>
        /// "S_OPENBOX_REWARD" is a prefix of "S_OPENBOX_REWARD2", so only full equality keeps them
        /// apart. R_OPENBOX_RANK has no S_ partner, while the RANK_S and RANK_C names come in
        /// pairs.
        /// </summary>
        public const string R_OPENBOX_REWARD = "R_OPENBOX_REWARD";
        public const string S_OPENBOX_REWARD2 = "S_OPENBOX_REWARD2";
        public const string R_OPENBOX_REWARD2 = "R_OPENBOX_REWARD2";
        public const string S_OPENBOX_MULTIREWARD = "S_OPENBOX_MULTIREWARD";
        public const string R_OPENBOX_MULTIREWARD = "R_OPENBOX_MULTIREWARD";
        public const string S_OPENBOX_INFO = "S_OPENBOX_INFO";
        public const string R_OPENBOX_INFO = "R_OPENBOX_INFO";
        public const string R_OPENBOX_RANK = "R_OPENBOX_RANK";
        public const string S_OPENBOX_RANK_S = "S_OPENBOX_RANK_S";
        public const string R_OPENBOX_RANK_S = "R_OPENBOX_RANK_S";
        public const string S_OPENBOX_RANK_C = "S_OPENBOX_RANK_C";
        public const string R_OPENBOX_RANK_C = "R_OPENBOX_RANK_C";
        //--------------------------------------------------------------------------------好友系统
        //获得好友信息
        public const string S_GOOD_FRIEND_INFO = "sGoodFriendInfo";
        //获得陌生人
        public const string S_STRANGER_INFO = "sStrangerInfo";
        //获得黑名单
        public const string S_BLACK_INFO = "sBlackInfo";
        //获得附近
        public const string S_NEAR_INFO = "sNearInfo";
        //获得仇人
        public const string S_FOES_INFO = "sFoesInfo";
        //获得好友推荐
        public const string S_FRIEND_PUSH_INFO = "sFriendPushInfo";
        //删除好友
        public const string S_DEL_FRIEND = "sDelFriend";
        //添加好友到链表
        public const string S_ADD_FRIEND_TO_LIST = "sAddFriendToList";
        //查找好友
        public const string S_FIND_FRIEND = "sFindFriend";
		//点击主好友列表
		public const string S_CLICK_MAIN_FRIEND_ITEM = "sClickMainFriendItem";
		//点击好友列表
		public const string S_CLICK_FRIEND_ITEM = "sClickFriendItem";
		//移除黑名单
		public const string S_DEL_BLACK = "sDelBlack";
		//仇杀
		public const string S_GOTOFOE = "sGoToFoe";
        //获得好友信息
        public const string R_GOOD_FRIEND_INFO = "rGoodFriendInfo";
        //获取陌生人
        public  const string R_STRANGER_INFO= "rStrangerInfo";
        //获取黑名单
        public  const string R_BLACK_INFO = "rBlackInfo";
        //获取附近的
        public  const string R_NEAR_INFO = "rNearInfo";
        //获得仇人
        public  const string R_FOES_INFO = "rFoesInfo";
        //获得好友推荐
        public  const string R_FRIEND_PUSH_INFO = "rFriendPushInfo";
        //删除好友
        public  const string R_DEL_FRIEND_INFO = "rDelFriendInfo";
        //删除黑名单返回
        public const string R_DEL_BLACK_INFO = "rDelBlackInfo";
        //查看好友详细属性返回
        public const string R_LOOK_FRIEND_INFO = "rLookFriendInfo";
        //查看好友详细属性
        public const string S_LOOK_FRIEND_INFO = "sLookFriendInfo";
        //查找好友返回
        public const string R_FIND_FRIEND_INFO = "rFindFriendInfo";
        //删除推荐好友返回
        public const string R_DEL_PUSH_FRIEND = "rDelPushFriend";
		//--------------------------------------------------------------------------------云骑坐骑赠送
		
		public const string S_SEND_POWER = "sSendPower";
		/// <summary>
		/// S_SEND_POWER, S_SEND_AUTO and S_GET_AUTO ("sSendPower", "sSendAuto", "sGetAuto") have no
		/// R_ partners in this class.
		/// </summary>
		public const string S_SEND_AUTO = "sSendAuto";
		public const string S_GET_AUTO = "sGetAuto";
		public const string R_GET_POWER_INFO = "sGetPowerInfo";
         //显示指引地图
        public const string  R_SHOW_ASSIGN_MAP = "rShowAssignMap";
        //--------------------------------------------------------------------------------小地图
        //请求地图信息
        public const string S_GET_SCENE = "sGetScene";
        //直接传送到指定坐标点  测试用
        public const string S_TRANSFER_TO_SPECIAL_POSITION = "sTransferToSpecialPosition";
        //新手传送协议
        public const string S_TRANSFER_NEWBIE = "sTransferNewBie";
        //设置按钮属性(是否可以点击等)
        public const string SET_BUTTON_STATUS = "setButtonStatus";
        //设置玩家移动的图片位置
        public const string SET_PLAY_IMAGE_LOCATION = "setPlayImageLocation";
        //设置玩家目标地点的路径
        public const string SET_WALK_PATH = "setWalkPath";
        //重置玩家选中的（动态加载需要再改）
        public const string RESET_HIGHLIGHT_SIZE = "resetHighLightSize";
        //关闭地图界面
        public const string CLOSE_MINI_MAP = "closeMiniMap";
        //设置窗口的地图名字显示
        public const string SET_MAP_NAME_LABEL = "setCurrentMapNameLabel";

    /* 小地图集合 */
        //打开小地图返回
        public const string S_MINI_MAP_OPEN = "sMiniMapOpen";
        //关闭小地图返回
        public const string S_MINI_MAP_CLOSE = "sMiniMapClose";
        //小队成员位置移动
        public const string S_MINI_MAP_TEAMER_MOVE = "sMiniMapTeamerMove";
        //小队成员消失
        public const string S_MINI_MAP_TEAMER_DISAPPER = "sMiniMapTeamerDisapper";
        //--------------------------------------------------------------------------------时装系统
        //通知显示选择时装
        public const string SHOW_SELECTED_FASHION = "showSelectedFashion";
        //返回时装信息
        public const string R_FASHION_INFO = "sFashionInfo";
        public const string S_FASHION_INFO = "rFashionInfo";
        /// <summary>
        /// The forever, save and dress-off fashion names ("sChangeFashionToForever",
        /// "sSaveFashion", "sDressOffFashion") have no R_ partners in this class.
        /// </summary>
        public const string S_CHANGE_FASHION_TO_FOREVER = "sChangeFashionToForever";
        public const string S_SAVE_FASHION = "sSaveFashion";
        public const string S_DRESS_OFF_FASHION = "sDressOffFashion";

        /// <summary>
        /// R_UPDATE_SINGLE_ITEM holds "updateSingleItem" with no leading r, and
        /// REFRESH_FASHION_ITEM holds "refreshFashionItem".
        /// </summary>
        public const string R_UPDATE_SINGLE_ITEM = "updateSingleItem";
        public const string REFRESH_FASHION_ITEM = "refreshFashionItem";
        /// <summary>
        /// R_UPDATE_FASHION_TIME is "rUpdateFashionTime". S_GET_FASHION_PRICE and
        /// S_BUY_FASHION_DIRECTLY have no R_ partners, and "sGetFashion" from the earlier group is
        /// a prefix of "sGetFashionPrice".
        /// </summary>
        public const string R_UPDATE_FASHION_TIME = "rUpdateFashionTime";
        public const string S_GET_FASHION_PRICE = "sGetFashionPrice";
        public const string DISABLE_PRO_PANEL = "disableProPanel";
        public const string S_BUY_FASHION_DIRECTLY = "sBuyFashionDirectly";
        public const string UPDATE_FASHION_LEVEL = "updateFashionLevel";
        //--------------------------------------------------------------------------------仙盟创建进行部分
        //开始创建仙盟
        public const string S_HAS_FACTION = "sHasFaction";
        //返回创建仙盟基本信息
        public const string R_HAS_FACTION = "rHasFaction";
        //请求进入仙盟
        public const string S_FACTION_LIST = "sFactionList";
        //返回进入仙盟基本信息
        public const string R_FACTION_LIST = "rFactionList";
        //申请进入仙盟
        public const string S_JOIN_IN_FACTION = "sJoinInFaction";
        //返回进入仙盟成功
        public const string R_JOIN_IN_FACTION = "rJoinInFaction";
        //取消进入仙盟
        public const string S_CANCEL_JOIN_IN_FACTION = "sCancelJoinInFaction";
        //返回取消进入仙盟
        public const string R_CANCEL_JOIN_IN_FACTION = "rCancelJoinInFaction";
        //创建仙盟
        public const string S_CREATE_FACTION = "sCreateFaction";
        //返回创建仙盟
        public const string R_CREATE_FACTION = "rCreateFaction";
        //退出仙盟
        public const string S_EXIT_FACTION = "sExitFaction";
        //返回退出仙盟 
        public const string R_EXIT_FACTION = "rExitFaction";
        //编辑仙盟公告
        public const string S_EDIT_FACTION_INTRO = "sEditFactionIntro";
        //返回编辑仙盟公告
        public const string R_EDIT_FACTION_INTRO = "rEditFactionIntro";
        //捐献元宝
        public const string S_FACTION_DONATE = "sFactionDonate";
        //返回捐献元宝
        public const string R_FACTION_DONATE = "rFactionDonate";
        //请求兑换界面的物品
        public const string S_GET_FACTION_SHOP_INFO = "sGetFactionShopInfo";
        //返回请求兑换界面的物品
        public const string R_GET_FACTION_SHOP_INFO = "rGetFactionShopInfo";
        //兑换物品
        public const string S_EXCHANGE_FACTION_SHOP = "sExchangeFactionShop";
        //返回兑换物品
        public const string R_EXCHANGE_FACTION_SHOP = "rExchangeFactionShop";
        //请求技能
        public const string CLICK_FACTION_SKILL = "clickFactionSkill";
        /// <summary>
        /// CLICK_FACTION_SKILL ("clickFactionSkill") and S_FACTION_SKILL ("sFactionSkill") end in
        /// the same words but are separate strings.
        /// </summary>
        public const string S_FACTION_SKILL = "sFactionSkill";
        //返回技能
        public const string R_FACTION_SKILL = "rFactionSkill";
        //学习技能
        public const string S_LEARN_FACTION_SKILL = "sLearnFactionSkill";
        //返回学习
        public const string R_LEARN_FACTION_SKILL = "rLearnFactionSkill";
        //仙盟成员管理
        public const string S_MEMBER_MANAGER = "sMemberManager";
        /// <summary>
        /// The member manager pair is "sMemberManager"/"rMemberManager".
        /// </summary>
        public const string R_MEMBER_MANAGER = "rMemberManager";
        //我的仙盟信息
        public const string S_MY_FACTION_INFO = "sMyFactionInfo";
        /// <summary>
        /// "sMyFactionInfo" and "rMyFactionInfo" pair by first letter.
        /// </summary>
        public const string R_MY_FACTION_INFO = "rMyFactionInfo";
        //显示menu
        public const string SHOW_FACTION_MENU = "showFactionMenu";
        //指派长老
        public const string S_FACTION_POST_MAN = "sfactionPostMan";
        //指派新盟主
        public const string S_FACTION_CHANGE_TO_LEAGER = "sfactionChangeToLeager";
        //剥离帮派  
        public const string S_LEAVE_FACTION = "sLeaveFaction";
        //仙盟日志
        public const string S_FACTION_LOG = "sFactionLog";
        /// <summary>
        /// The faction log pair is "sFactionLog"/"rFactionLog".
        /// </summary>
        public const string R_FACTION_LOG = "rFactionLog";
        //请求申请列表
        public const string S_FACTION_AUDIT = "sFactionAudit";
        /// <summary>
        /// The audit list pairs by first letter. The accept and reject requests below have no R_
        /// partners, and R_OPERATION_AUDIT ("rOperationAudit") is a separate value.
        /// </summary>
        public const string R_FACTION_AUDIT = "rFactionAudit";
        //同意申请
        public const string S_ACCEPT_FACTION_AUDIT = "sAcceptFactionAudit";
        //拒绝申请
        public const string S_REJECT_FACTION_AUDIT = "sRejectFactionAudit";
        //--------------------------------------------------------------------------------仙盟战
        //请求进入仙盟战
        public const string S_ENTER_FACTION_BOR_FIRE = "sEnterFactionBorFire";
        //额外加入仙盟战
        public const string S_ADD_FIGHT_FACTION_HIT = "sAddFightFactionHit";
        //参加仙盟战
        public const string S_JOIN_FIGHT_FACTION = "sJoinFightFaction";
        //查看个人仙盟战排行榜
        public const string S_JOIN_FIGHT_FACTION_QUAN = "sJoinFightFactionQuan";
        //退出仙盟战
        public const string S_EXIT_FACTION_FIGHT = "sExitFactionFight";
    //------------------------------------------仙盟攻防战寻宝---------------------------------------
        //使用藏宝图道具
        public const string S_USE_TREASUREMAP_GOOD = "sUseTreasureMapGood";
        //完成寻找宝藏
        public const string S_FINISH_TREASUREMAP = "sFinishTreasureMap";
        //宝藏选择
        public const string S_SELECTED_TREASUREMAP = "sSelectedTreasure";
    //-----------------------------------------------------------------------------------------------

        //进入仙盟联赛
        public const string S_ENTER_FACTION_GUARD = "sEnterFactionGuard";
        //俸禄
        public const string S_SALARY_FACTION = "sSalaryFaction";
        /// <summary>
        /// The salary pair is "sSalaryFaction"/"rSalaryFaction".
        /// </summary>
        public const string R_SALARY_FACTION = "rSalaryFaction";
        //可以捐献的元宝数
        public const string S_DONATE_LEFT = "sDonateLeft";
        /// <summary>
        /// "sDonateLeft" is a separate string from S_FACTION_DONATE ("sFactionDonate").
        /// </summary>
        public const string R_DONATE_LEFT = "rDonateLeft";
        //操作申请
        public const string R_OPERATION_AUDIT = "rOperationAudit";
        /// <summary>
        /// R_HIDE_FACTION_MENU ("rHideFactionMenu") has no S_ partner. Its wording mirrors
        /// SHOW_FACTION_MENU ("showFactionMenu"), but the two values share no prefix.
        /// </summary>
        public const string R_HIDE_FACTION_MENU = "rHideFactionMenu";
        //接受别人的指派返回一提示
        public const string S_FACTION_ACCEPT = "sFactionAccept";
        //--------------------------------------------------------------------------------仙盟窗口相关
        public const string INIT_FACTION_SHOP_ITEM = "initFactionShopItem";
        /// <summary>
        /// The two init names ("initFactionShopItem", "initFactionSkillItem") differ only in the
        /// middle word.
        /// </summary>
        public const string INIT_FACTION_SKILL_ITEM = "initFactionSkillItem";
        //---------------------------------------------------------------------------仙盟守护战
        //请求仙盟守护战窗口信息
        public const string S_FACTION_PROTECT_WININFO = "sFactionProtectWinInfo";
        //返回仙盟守护战窗口信息
        public const string R_FACTION_PROTECT_WININFO = "rFactionProtectWinInfo";
        //请求开启守护战
        public const string S_OPEN_FACTION_PROTECT = "sOpenFactionProtect";
        //进入仙盟守护战
        public const string S_ENTER_FACTION_PROTECT = "sEnterFactionProtect";
        //请求排行榜(战魂榜、消灭数、点赞榜)
        public const string S_FACTION_PROTECT_RANK = "sFactionProtectRank";
        //返回排行榜()
        public const string R_FACTION_PROTECT_RANK = "rFactionProtectRank";
        //招募仙盟
        public const string S_RECRUIT_FACTION = "sRecruitFaction";
        //仙盟改名
        public const string S_RENAME_FACTION = "sRenameFaction";
        //请求跨服战仙盟列表
        public const string S_CRYSTAL_FACTION_LIST = "sCrystal_FactionList";
        //返回跨服战仙盟列表
        public const string R_CRYSTAL_FACTION_LIST = "rCrystal_FactionList";
        //进入跨服仙盟
        public const string S_ENTER_OTHER_FACTION = "sEnterOtherFaction";
        //判断是否为自己仙盟
        public const string S_IS_SAME_FACTION = "sIsSameFaction";
        /// <summary>
        /// "sIsSameFaction" and "rIsSameFaction" pair by first letter.
        /// </summary>
        public const string R_IS_SAME_FACTION = "rIsSameFaction";
        //---------------------------------------------------------------------仙盟跨服战
        //显示仙盟战信息面板
        public const string SHOW_FIGHTING_INFO_PANEL = "showFightingInfoPanel";
        //关闭仙盟战信息面板
        public const string HIDE_FIGHTING_INFO_PANEL = "hideFightingInfoPanel";
        //其他战斗里更新同阵营成员信息
        public const string ON_UPDATE_FIGHTER_DATA = "onUpdateFighterData";

        //获取状态
        public const string S_GET_FACTION_FIGHTING_STATE = "sGetFactionFightingState";
        //返回状态
        public const string R_GET_FACTION_FIGHTING_STATE = "rGetFactionFightingState";
        //报名
        public const string S_REGISTER_FACTION_FIGHTING = "sRegisterFactionFighting";
        //报名返回
        public const string R_REGISTER_FACTION_FIGHTING = "rRegisterFactionFighting";
        //请求进入战斗
        public const string S_ENTER_FACTION_FIGHTING = "sEnterFactionFighting";
        //返回进入战斗
        public const string R_ENTER_FACTION_FIGHTING = "rEnterFactionFighting";
        //打开仙盟战信息窗口
        public const string S_OPEN_FACTION_FIGHTING_WINDOW = "sOpenFactionFightingWindow";
        //返回打开仙盟战信息窗口
        public const string R_OPEN_FACTION_FIGHTING_WINDOW = "rOpenFactionFightingWindow";
        //请求关闭仙盟战信息窗口
        public const string S_CLOSE_FACTION_FIGHTING_WINDOW = "sCloseFactionFightingWindow";
        //返回关闭仙盟战信息窗口
        public const string R_CLOSE_FACTION_FIGHTING_WINDOW = "rCloseFactionFightingWindow";
        //请求领奖
        public const string S_GET_FACTION_FIGHTING_AWARD = "sGetFactionFightingAward";
        //返回领奖
        public const string R_GET_FACTION_FIGHTING_AWARD = "rGetFactionFightingAward";
        //请求个人战场状态信息
        public const string S_GET_FACTION_FIGHTING_PLAYER_LIST = "sGetFactionFightingPlayerList";
        /// <summary>
        /// "sGetFactionFightingPlayerList" and "sGetFactionFightingFactionList" differ only in the
        /// second-to-last word, and each has an R_ partner.
        /// </summary>
        public const string R_GET_FACTION_FIGHTING_PLAYER_LIST = "rGetFactionFightingPlayerList";
        //请求仙盟战场状态信息
        public const string S_GET_FACTION_FIGHTING_FACTION_LIST = "sGetFactionFightingFactionList";
        public const string R_GET_FACTION_FIGHTING_FACTION_LIST = "rGetFactionFightingFactionList";
        //结果排行
        public const string ON_FACTION_FIGHTING_RESULT_LIST_NOTI = "onFactionFightingResultListNoti";
        //战斗结算后的结果
        public const string ON_FACTION_FIGHTING_RESULT_NOTI = "onFactionFightingResultListNoti";
        //--------------------------------------------------------------------------------任务系统部分
        public const string S_TASK_LIST = "sTaskList";
        /// <summary>
        /// The task names pair by first letter, for example "sAbandonTask"/"rAbandonTask".
        /// S_FAST_FINISH_TASK is "sFastFinish", without the word Task.
        /// </summary>
        public const string R_TASK_LIST = "rTaskList";
        public const string S_NPC_TASK_LIST = "sNpcTaskList";
        public const string R_NPC_TASK_LIST = "rNpcTaskList";
        public const string S_ACCEPT_TASK = "sAcceptTask";
        public const string R_ACCEPT_TASK = "rAcceptTask";
        public const string S_ABANDON_TASK = "sAbandonTask";
        public const string R_ABANDON_TASK = "rAbandonTask";
        public const string S_DELIVER_TASK = "sDeliverTask";
        public const string R_DELIVER_TASK = "rDeliverTask";
        public const string S_FAST_FINISH_TASK = "sFastFinish";
        public const string R_FAST_FINISH_TASK = "rFastFinish";
        /// <summary>
        /// UPDATE_TASK ("updateTask") and DRAMA_TASK_FINISH ("dramaTaskFinish") have no S_ or R_
        /// form in this class.
        /// </summary>
        public const string UPDATE_TASK = "updateTask";
        public const string DRAMA_TASK_FINISH = "dramaTaskFinish";

        //改变玩家名称
        public const string S_CHANGE_ROLENAME = "sChangeRoleName";
        /// <summary>
        /// S_CHANGE_ROLENAME above holds "sChangeRoleName", a prefix of S_CHANGE_ROLE_NAME's
        /// "sChangeRoleNameByCard" in the pack group. The two member names differ by one
        /// underscore, so a wrong pick gives the other string.
        /// </summary>
        public const string R_CHANGE_ROLENAME = "rChangeRoleName";
        /// <summary>
        /// These values write "NewBie" with a capital B ("sNewBieStep", "sGetNewBieStep",
        /// "sNewBieFubenFight"). The fuben group's "sFubenNewbie" uses a lower-case b.
        /// </summary>
        public const string S_SET_NEWBIE_STEP = "sNewBieStep";
        public const string S_GET_NEWBIE_STEP = "sGetNewBieStep";
        public const string S_NEW_FUBEN_FIGHT = "sNewBieFubenFight";
        public const string S_BUY_FUEBN_TIME = "sBuyFubenTime";
        public const string S_BUY_FUEBN_STRENGTH = "sBuyFubenStrength";
        //击杀boss
        public const string S_BOSS_LAST_HIT = "sBossLastHit";
        //关闭任务
        public const string HIDE_TASK_TISHI = "hideTaskTishi";
        /// <summary>
        /// NO_TASK ("noTask") and HIDE_TASK_TISHI ("hideTaskTishi") have no S_ or R_ form in this
        /// class.
        /// </summary>
        public const string NO_TASK = "noTask";

        //跳转
        public const string S_TALK_QINGLONG = "sTalkQinglong";
        /// <summary>
        /// S_TALK_QINGLONG, S_OPEN_AUCTION_TASK and S_CHAT_TASK have no R_ partners in this class.
        /// </summary>
        public const string S_OPEN_AUCTION_TASK = "sOpenAuctionTask";
        public const string S_CHAT_TASK = "sChatTask";
        //--------------------------------------------------------------------------------环任务
        public const string S_LOOP_TASK_STATE = "sLoopTaskState";
        /// <summary>
        /// The loop task names pair by first letter, for example "sLoopTaskInfo" and
        /// "rLoopTaskInfo".
        /// </summary>
        public const string R_LOOP_TASK_STATE = "rLoopTaskState";
        public const string S_LOOP_TASK_INFO = "sLoopTaskInfo";
        public const string R_LOOP_TASK_INFO = "rLoopTaskInfo";

        //--------------------------------------------------------------------------------试炼任务
        public const string S_TRIAL_TASK_INFO = "sTrialTaskInfo";
        public const string R_TRIAL_TASK_INFO = "rTrialTaskInfo";

        //--------------------------------------------------------------------------------刷星
        public const string S_REFRESH_STAR = "sRefreshStar";
        public const string R_REFRESH_STAR = "rRefreshStar";

        //--------------------------------------------------------------------------------一键完成
        public const string S_Task_FINISH_ALL = "sTaskFinishAll";
        /// <summary>
        /// The member S_Task_FINISH_ALL mixes case in its name. C# identifiers are case-sensitive,
        /// so it must be referenced exactly as declared. Its value is "sTaskFinishAll".
        /// </summary>
        public const string S_TRIAL_FINISH_ALL = "sTrialFinishAll";
        //--------------------------------------------------------------------------------通缉
        public const string S_KILLPEOPLE = "sKillPeople";
        //--------------------------------------------------------------------------------斗破任务
        public const string S_SEND_MATERIAL = "sSendMaterial";
        //--------------------------------------------------------------------------------四象任务
        public const string S_QUARTET_TASK_STATE = "sQuartetTaskState";//每轮状态（区分四象、四圣
        public const string S_QUARTET_TASK_INFO = "sQuartetTaskInfo";//领取任务
        public const string S_USE_QUARTETMAP_GOOD = "sUseQuartetMapGood";//使用藏宝图
        public const string S_DIG_QUARTETMAP = "sDigQuartetMap";//选择挖图结果
        public const string S_OPEN_QUARTETCHEST = "sOpenQuartetChest"; //开宝箱

        public const string R_UPDATE_QUARTET_TASK_WINDOW = "rUpdateQuartetTaskWindow"; //随时更新四象任务数据
        //--------------------------------------------------------------------------------Routine
        //刷新routine信息		
        public const string UPDATE_ROUTINE = "updateRoutine";
        //--------------------------------------------------------------------------------主城战
        public const string S_ENTER_MAIN_CITY = "sEnterMainCity";
        /// <summary>
        /// The main city pair is two requests, "sEnterMainCity" and "sLeaveMainCity", with no R_
        /// partners.
        /// </summary>
        public const string S_LEAVE_MAIN_CITY = "sLeaveMainCity";
        //--------------------------------------------------------------------------------排兵布阵
        public const string S_TRIALS_DICE = "sTrialsDice";
        public const string S_TRIALS_WISH = "sTrialsWish";

        //--------------------------------------------------------------------------------称号系统
        public const string S_GET_TITLE_INFO = "sGetTitleInfo";
        /// <summary>
        /// The title group has four S_ names and four R_ names, but they do not pair one to one.
        /// S_GET_ONE_TITLE has no R_ partner, and R_EXPIRED_TITLE ("rExpiredTitle") has no S_
        /// partner.
        /// </summary>
        public const string S_CHOOSE_TITLE = "sChooseTitle";
        public const string S_DROP_TITLE = "sDropTitle";
        public const string S_GET_ONE_TITLE = "sGetOneTitle";

        public const string R_TITLE_INFO = "rTitleInfo";
        public const string R_CHOOSE_TITLE = "rChooseTitle";
        public const string R_DROP_TITLE = "rDropTitle";
        public const string R_EXPIRED_TITLE = "rExpiredTitle";

        /// <summary>
        /// The four title display names are separate values. SET_CURRENT_TITLE ("setCurrentTitle")
        /// is a prefix of SET_CURRENT_TITLE_IMAGE ("setCurrentTitleImage").
        /// </summary>
        public const string REFRESH_TITLE_LIST = "refreshTitleList";
        public const string SET_CURRENT_TITLE = "setCurrentTitle";
        public const string SET_CURRENT_TITLE_IMAGE = "setCurrentTitleImage";
        public const string UPDATE_TITLE_PROP = "updateTitleProp";

        /// <summary>
        /// SHOW_PANEL_BG ("showPanelBg") and SET_SELECT_FASHIONVO ("setSelectFashionVo") have no S_
        /// or R_ form in this class.
        /// </summary>
        public const string SHOW_PANEL_BG = "showPanelBg";
        public const string SET_SELECT_FASHIONVO = "setSelectFashionVo";

        //--------------------------------------------------------------------------------占卜系统
        //进度占卜信息
        public const string S_DIVINE_INFO = "sDivineInfo";
        /// <summary>
        /// "sDivineInfo" and "sDivineDetailInfo" are separate names. Neither is a prefix of the
        /// other, because "Detail" comes before "Info".
        /// </summary>
        public const string S_DIVINE_DETAIL_INFO = "sDivineDetailInfo";
        public const string S_GET_UNUSUAL_INFO = "sGetUnusualInfo";

        //占一次
        public const string S_DIVINE_ONCE = "sDivineOnce";
        //占所有
        public const string S_DIVINE_ALL = "sDivineAll";
        //占所有并刷新
        public const string S_DIVINE_AND_REFRESH = "sDivineAndRefresh";
        //进入面板占卜
        public const string S_DIVINE_OPEN_PANEL = "sDivineOpenPanel";
        //关闭面板占卜
        public const string S_DIVINE_CLOSE_PANEL = "sDivineClosePanel";
        //请求获得奖励记录
        public const string S_GET_AWARD_RECORD = "sGetAwardRecord";
        //收集pk信息
        public const string S_GET_PK_INFO = "sGetPkInfo";
        //开启抽奖信息
        public const string S_OPEN_PK = "sOpenPk";

        //获得当前进度占卜信息
        public const string S_GET_DIVINE_MODE = "sGetDivineMode";

        //占卜信息
        public const string R_DIVINE_INFO = "rDivineInfo";
        //占卜最新详细信息	    
        public const string R_DIVINE_DETAIL_INFO = "rDivineDetailInfo";
        //读取pk结果
        public const string R_GET_UNUSUAL_INFO = "rGetUnusualInfo";
        //占卜一次秘境期待
        public const string R_DIVINE_ONCE = "rDivineOnce";
        //占卜所有秘境
        public const string R_DIVINE_ALL = "rDivineAll";
        //占卜所有秘境并刷新
        public const string R_DIVINE_AND_REFRESH = "rDivineAndRefresh";
        //进入占卜面板
        public const string R_DIVINE_OPEN_PANEL = "rDivineOpenPanel";
        //关闭占卜面板
        public const string R_DIVINE_CLOSE_PANEL = "rDivineClosePanel";
        //读取获得奖励记录
        public const string R_GET_AWARD_RECORD = "rGetAwardRecord";
        //读取pk结果
        public const string R_GET_PK_INFO = "rGetPkInfo";
        //开启抽奖信息
        public const string R_OPEN_PK = "rOpenPk";
        //--------收到占卜信息
        public const string R_GET_DIVINE_MODE = "rGetDivineMode";
        /// <summary>
        /// R_DIVINE_RECORD ("rDivineRecord") has no S_ partner in this class. R_GET_DIVINE_MODE
        /// pairs with S_GET_DIVINE_MODE by first letter.
        /// </summary>
        public const string R_DIVINE_RECORD = "rDivineRecord";

        //刷新面板信息
        public const string REFRESH_PANEL_LIST = "refreshPanelList";
        //刷新抽奖信息
        public const string REFRESH_CHALLENGE_LIST = "refreshChallengeList";
        //刷新占卜花费信息
        public const string REFRESH_PANEL_COST = "refreshPanelCost";
        /// <summary>
        /// DIVINE_OPEN_MODE ("divineOpenMode") is separate from the
        /// "sDivineOpenPanel"/"rDivineOpenPanel" pair.
        /// </summary>
        public const string DIVINE_OPEN_MODE = "divineOpenMode";
        //刷新占卜记录信息
        public const string REFRESH_MESSAGE_LIST = "refreshMessageList";
        //刷新占卜抽奖结果信息
        public const string REFRESH_UNUASUAL_LIST = "refreshUnusualList";

        /// <summary>
        /// "showOwnItemEffect" is a prefix of "showOwnItemEffectFirstTime", so only full equality
        /// separates them.
        /// </summary>
        public const string SHOW_OWN_ITEM_EFFECT = "showOwnItemEffect";
        public const string SHOW_OWN_ITEM_EFFECT_FIRST_TIME = "showOwnItemEffectFirstTime";

        public const string DISABLE_DIVINE_BUTTONS = "disableDivineButtons";
        public const string ENABLE_DIVINE_BUTTONS = "enableDivineButtons";

        /// <summary>
        /// The L_ values start with a lower-case l, for example "lDivineOnceButtonClick".
        /// </summary>
        public const string L_DIVINE_ONCE_BUTTON_CLICK = "lDivineOnceButtonClick";
        public const string L_DIVINE_ALL_BUTTON_CLICK = "lDivineAllButtonClick";
        //--------------------------------------------------------------------------------组队系统部分
        public const string S_TEAM_INFO = "sTeamInfo";
        /// <summary>
        /// S_TEAM_INFO and R_TEAM_INFO pair by first letter. The create, leader, out, exit, invite,
        /// apply and join requests have no R_ partners in this class.
        /// </summary>
        public const string R_TEAM_INFO = "rTeamInfo";
        public const string S_CREATE_TEAM = "sCreateTeam";
        public const string S_CHANGETO_LEAGER = "sChangeToLeager";
        public const string S_TEAM_OUT = "sTeamOut";
        public const string S_EXIT_TEAM = "sExitTeam";
        public const string S_INVITE_TO_TEAM = "sInviteToTeam";
        public const string S_APPLY_TO_TEAM = "sApplyToTeam";
        public const string S_JOIN_TEAM = "sJoinTeam";

        public const string R_NO_TEAM = "rNoTeam";

        /// <summary>
        /// R_UPDATE_TEAMMER_BLOOD holds "updateTeammerBlood" with no leading r. S_TEAM_APPLYIN
        /// holds the upper-case "S_TEAM_APPLYIN", and TEAM_REQUEST_UPDTAE holds
        /// "teamRequestUpdate".
        /// </summary>
        public const string R_UPDATE_TEAMMER_BLOOD = "updateTeammerBlood";
        public const string TEAM_REQUEST_UPDTAE = "teamRequestUpdate";
        public const string S_TEAM_APPLYIN = "S_TEAM_APPLYIN";
        /// <summary>
        /// The team apply and invite requests from the fuben screen ("sFubenApplyToTeam",
        /// "sFubenInviteToTeam") are separate from "sApplyToTeam" and "sInviteToTeam" above.
        /// </summary>
        public const string S_FUBEN_APPLY_TO_TEAM = "sFubenApplyToTeam";

        public const string S_FUBEN_INVITE_TO_TEAM = "sFubenInviteToTeam";

        //--------------------------------------------------------------------------------右边主界面图标上架
        //显示icon
        public const string SHOW_ICON = "sShowIcon";
        //移除icon
        public const string REMOVE_ICON = "sRemoveIcon";

        //--------------------------------------------------------------------------------福利
        public const string S_GET_WELFARE_ITEMS = "sGetWelfareItems";
        /// <summary>
        /// "sGetWelfare" is a prefix of both "sGetWelfareItems" and "sGetWelfareIndex". The get and
        /// index names have R_ partners; the items name does not.
        /// </summary>
        public const string S_GET_WELFARE = "sGetWelfare";
        public const string R_GET_WELFARE = "rGetWelfare";
        public const string S_GET_WELFARE_INDEX = "sGetWelfareIndex";
        public const string R_GET_WELFARE_INDEX = "rGetWelfareIndex";

        //读取所有福利信息
        public const string R_GET_WELFARE_INFO = "rGetWelfareInfo";
        public const string OPEN_WELFARE_ITEM = "openWelfareItem";
        //签到
        public const string SET_DAILY_SIGN_PANEL_DATA = "setDailySignPanelData";
        /// <summary>
        /// SET_BTN_ENABLED holds "setBtnEnable", without the final "d".
        /// </summary>
        public const string SET_BTN_ENABLED = "setBtnEnable";
        public const string SET_SIGN_SCORE_LABEL = "setSignScoreLabel";
        public const string SHOW_WELFARE_NOTICE = "showWelfareNotice";
        public const string OPEN_WELFARE_WINDOW = "openWelfareWindow";
        public const string SET_LEFT_DATA_LIST = "setLeftDataList";
        //开封界面
        public const string SHOW_TIPS_INFO_TEXT = "showTipsInfoText";
        public const string SET_CONTENT_DATA = "setContentData";
        //--------------------------------------------------------------------------------活动
        public const string S_GET_ACTIVITY_DATA = "sGetActivityData";
        public const string S_GET_ACTIVITY_AWARD = "sGetActivityAward";

        public const string R_GET_ACTIVITY_DATA = "rGetActivityData";
        public const string R_GET_ACTIVITY_AWARD = "rGetActivityAward";

        /// <summary>
        /// The three award display names ("showAwardItemData", "setAwardPointStatus",
        /// "playActivityFlying") have no S_ or R_ form in this class.
        /// </summary>
        public const string SHOW_AWARD_ITEM_DATA = "showAwardItemData";
        public const string SET_AWARD_POINT_STATUS = "setAwardPointStatus";
        public const string PLAY_ACTIVITY_FLYING = "playActivityFlying";

        //--------------------------------------------------------------------------------恢复经验
        public const string S_GET_ALL_EXP_RESTORE_INFO = "sGetAllExpRestoreInfo";
        /// <summary>
        /// "sGetAllExpRestore" is a prefix of "sGetAllExpRestoreInfo". None of the three restore
        /// requests has an R_ partner.
        /// </summary>
        public const string S_GET_ONE_EXP_RESTORE = "sGetOneExpRestore";
        public const string S_GET_ALL_EXP_RESTORE = "sGetAllExpRestore";
        public const string SHOW_RESTORE_PANEL_DATA = "showRestorePanelData";
        //--------------------------------------------------------------------------------礼包
        public const string S_GET_GIFT_PACK_LIST = "sGetGiftPackList";
        /// <summary>
        /// S_GET_GIFT_BY_CODE ("sGetGiftByCode") and S_GET_GIFT_PACK_LIST have no R_ names. The two
        /// SET_ names start in lower case.
        /// </summary>
        public const string S_GET_GIFT_BY_CODE = "sGetGiftByCode";
        public const string SET_GIFT_PACK_LIST = "setGiftPackList";
        public const string SET_PACK_DETAIL_LIST = "setPackDetailList";

        //--------------------------------------------------------------------------------副本
		public const string S_CLICK_FUBEN = "sClickFuben";
		/// <summary>
		/// "sMopupFuben" and S_FUBEN_MOPUP's "sFubenMopup" use the same words in a different order
		/// and are separate strings. R_MOPUPE_FUBEN holds "rMopupFuben".
		/// </summary>
		public const string S_EXCHALLENGE_FUBEN = "sExchallengeFuben";
		public const string R_EXCHALLENGE_FUBEN = "rExchallengeFuben";
		public const string S_MOPUP_FUBEN = "sMopupFuben";
		public const string R_MOPUPE_FUBEN = "rMopupFuben";

		/// <summary>
		/// The info, start, pause and exit names pair by first letter. R_FUBEN_RESULT
		/// ("rFubenResult") has no S_ partner.
		/// </summary>
		public const string S_FUBEN_INFO = "sFubenInfo";
		public const string R_FUBEN_INFO = "rFubenInfo";
		public const string S_FUBEN_START = "sFubenStart";
		public const string R_FUBEN_START = "rFubenStart";
		public const string S_FUBEN_PAUSE = "sFubenPause";
		public const string R_FUBEN_PAUSE = "rFubenPause";
		public const string S_FUBEN_EXIT = "sFubenExit";
		public const string R_FUBEN_EXIT = "rFubenExit";
		public const string R_FUBEN_RESULT = "rFubenResult";
        /// <summary>
        /// FUBEN_ENTER ("fubenEnter") and FUBEN_FACTION_WAR_ENTER ("fubenFactionWarEnter") share
        /// only their first word.
        /// </summary>
        public const string FUBEN_ENTER = "fubenEnter";
        public const string FUBEN_FACTION_WAR_ENTER = "fubenFactionWarEnter";

		//副本面板 for新手
		public const string S_FUBEN_NEWBIE = "sFubenNewbie";
		//退出新手
		public const string S_EXIT_NEWBIE = "sExitNewbie";

		public const string SELECT_CHOOSEN_ID = "selectChoosenId";
		//扫荡卡
		public const string S_FUBEN_ZHANYAO = "sFubenZhanyao";
		/// <summary>
		/// The zhanyao and turn-card names pair by first letter. FUBEN_BUTTON ("fubenButton")
		/// stands alone.
		/// </summary>
		public const string R_FUBEN_ZHANYAO = "rFubenZhanyao";
		public const string S_TURN_CARD = "sTurnCard";
		public const string R_TURN_CARD = "rTurnCard";
		public const string FUBEN_BUTTON = "fubenButton";
   
		public const string S_FUBEN_CHAPTER = "sFubenChapter";
		public const string R_FUBEN_CHAPTER = "rFubenChapter";

		public const string S_FUBEN_MOPUP_INFO = "sFubenMopupInfo";
		public const string R_FUBEN_MOPUP_INFO = "rFubenMopupInfo";
		public const string S_FUBEN_MOPUP_AWARD = "sFubenMopupAward";
		/// <summary>
		/// "sFubenMopup" is a prefix of "sFubenMopupInfo", "sFubenMopupAward", "sFubenMopupStop"
		/// and "sFubenMopupMoney". A StartsWith test on it would accept all of them.
		/// </summary>
		public const string S_FUBEN_MOPUP = "sFubenMopup";
		public const string S_FUBEN_MOPUP_STOP = "sFubenMopupStop";
		public const string S_FUBEN_FAST_MOPUP = "sFubenFastMopup";
        public const string S_FUBEN_OVER_POPUP = "sFubenOverMopup";
        public const string R_FUBEN_MOPUP = "rFubenMopup";

		/// <summary>
		/// S_FUBEN_TEAM_INFO ("sFubenTeamInfo") is a prefix of S_FUBEN_TEAM_INFO2
		/// ("sFubenTeamInfo2"). S_FUBEN_TEAM in the sworn group holds "sFuBenTeam", with a capital
		/// B, so ordinal comparison links it to neither.
		/// </summary>
		public const string S_FUBEN_TEAM_INFO = "sFubenTeamInfo";
        public const string S_FUBEN_RESPONSE_TEAM = "sFubenResponseTeam";
		public const string S_FUBEN_PREPARE = "sFubenPrepare";
		public const string R_FUBEN_PREPARE_UPDATE = "rFubenPrepareUpdate";
		/// <summary>
		/// The avatar list pairs by first letter. The two click names ("rFubenAvatarConfirmClick",
		/// "rFubenAvatarFirstClick") are R_-only.
		/// </summary>
		public const string S_FUBEN_AVATAR_LIST = "sFubenAvatarList";
		public const string R_FUBEN_AVATAR_LIST = "rFubenAvatarList";
		public const string R_FUBEN_AVATAR_CONFIRM_CLICK = "rFubenAvatarConfirmClick";
		public const string R_FUBEN_AVATAR_FIRST_CLICK = "rFubenAvatarFirstClick";
		public const string S_FUBEN_RECRUIT = "sFubenRecruit";
		public const string S_FUBEN_DISSOLVE = "sFubenDissolve";
		public const string S_FUBEN_TEAM_FRIEND = "sFubenTeamFriend";
		public const string R_FUBEN_TEAM_FRIEND = "rFubenTeamFriend";
		public const string S_FUBEN_TIME = "sFubenTime";
		public const string S_FUBEN_FAST_TIME = "sFubenFastTime";
		/// <summary>
		/// "sFubenMopupMoney" and "sFubenMoneyMopup" use the same words in a different order and
		/// are different strings.
		/// </summary>
		public const string S_FUBEN_MOPUP_MONEY = "sFubenMopupMoney";
		public const string S_FUBEN_MONEY_MOPUP = "sFubenMoneyMopup";
		public const string S_FUBEN_RECRUIT_ALL = "sFubenRecruitAll";
		/// <summary>
		/// S_FUBEN_SWITCH and R_FUBEN_SWITCH pair by first letter. S_FUBEN_INTO ("sFubenInto") has
		/// no R_ partner.
		/// </summary>
		public const string S_FUBEN_SWITCH = "sFubenSwitch";
		public const string R_FUBEN_SWITCH = "rFubenSwitch";
		public const string S_FUBEN_INTO = "sFubenInto";
		public const string S_FUBEN_TEAM_INFO2 = "sFubenTeamInfo2";
		
		/// <summary>
		/// The three left-times names are separate values. R_TEAM_LEFTTIMES ("rTeamLeftTimes") has
		/// no S_ partner, and the fuben left-times pair below is its own.
		/// </summary>
		public const string S_MOPUP_LEFTTIMES = "sMopupLeftTimes";
		public const string R_MOPUP_LEFTTIMES = "rMopupLeftTimes";
		public const string R_TEAM_LEFTTIMES = "rTeamLeftTimes";
        //副本剩余次数
		public const string S_FUBEN_LEFTTIMES = "sFubenLeftTimes";
		public const string R_FUBEN_LEFTTIMES = "rFubenLeftTimes";

        //队伍阵法
		public const string S_FUBEN_ZHENFA = "sFubenZhenFa";
		//队友关闭窗口
		public const string S_TEAMER_CLOSE_WINDOW = "sTeamerCloseWindow";
        //请求开始副本
        public const string S_START_FUBEN = "sStartFuben";
        public const string S_FUBEN_BUY_UES = "sFubenBuyUse";
		public const string S_FUBEN_REVEIVE_INFO = "sFubenReveiveInfo";
		public const string R_FUBEN_REVEIVE_INFO = "rFubenReveiveInfo";
		public const string S_FUBEN_LIST = "sFubenList";
		public const string R_FUBEN_LIST= "rFubenList";
		
        public const string S_RECRUIT_NEWBIE = "sRecruitNewbie";
		
		//请求一键增加次数
		public const string S_FUBEN_ADD_TIMES = "sFubenAddTimes";
		/// <summary>
		/// "sFubenAddTimes" and "rFubenAddTimes" pair by first letter.
		/// </summary>
		public const string R_FUBEN_ADD_TIMES = "rFubenAddTimes";

		//战意秘境
		public const string S_DRAMA_FUBEN_START = "sDramaFubenStart";  
		/// <summary>
		/// S_DRAMA_FUBEN_START has no R_ partner. The step names form a pair.
		/// </summary>
		public const string S_DRAMA_FUBEN_STEP = "sDramaFubenStep";  
		public const string R_DRAMA_FUBEN_STEP = "rDramaFubenStep"; 

        /// <summary>
        /// S_SELECT_ZHANYAO_AWARD further down writes "ZhanYao" with a capital Y
        /// ("sSelectZhanYaoAward"), while S_GET_ZHANYAO_AWARD uses "Zhanyao". Each value must be
        /// copied with its own case.
        /// </summary>
        public const string S_ZHANYAO_AWARD_INFO = "sZhayaoAwardInfo";
        public const string R_ZHANYAO_AWARD_INFO = "rZhayaoAwardInfo";
        public const string S_GET_ZHANYAO_AWARD = "sGetZhanyaoAward";
        public const string R_GET_ZHANYAO_AWARD = "rGetZhanyaoAward";
        public const string CONTRACT_UPDATE = "contractUpdate";
        public const string S_ENTER_FIELD_FUBEN = "sEnterFieldFuben";
        public const string XIANZHONG_EFFECT_UPDATE = "xianZhongEffectUpdate";
        public const string HideSettingIcon = "HideSettingIcon";
        public const string S_ENTTER_FOUR_XIANG = "sEnterFourXiang";
        /// <summary>
        /// The five-select pair is "sFiveSelectPropeety"/"rFiveSelectPropeety", and the values must
        /// be copied exactly as written.
        /// </summary>
        public const string S_FIVE_SELECT_PROPERTY = "sFiveSelectPropeety";
        public const string R_FIVE_SELECT_PROPERTY = "rFiveSelectPropeety";
        public const string S_FIVE_FUBEN_START = "sFiveFubenStart";
        /// <summary>
        /// S_ENTER_MOUNTAIN_KING holds "sMountainKingEnter". S_JOIN_MOUNTAIN_KING in a later group
        /// holds "sJoinMountainKing", a separate string.
        /// </summary>
        public const string S_ENTER_MOUNTAIN_KING = "sMountainKingEnter";
        public const string S_GET_QUARTET_BUFF = "sGetQuartetBuff";
        public const string R_GET_QUARTET_BUFF = "rGetQuartetBuff";
        public const string S_FAERIES = "sFaeriesIsland";
        public const string S_CHOOSE_COR = "sChooseCor";
        public const string S_COPPER_COR_RESULT = "sCorResult";
        public const string R_GOODS_INFO_COR = "rGoodsInfoCor";
        /// <summary>
        /// S_BEGINGAME_COR ("sBeginGameCor") and R_STOP_GAME_COR ("rStopGameCor") differ in their
        /// verbs, so they are not a first-letter pair.
        /// </summary>
        public const string S_BEGINGAME_COR = "sBeginGameCor";
        public const string R_STOP_GAME_COR = "rStopGameCor";
        public const string R_COR_INFO = "rCorInfo";
        public const string SHOW_COR_GAME_PANEL = "showCorGamePanel";
        /// <summary>
        /// S_COR_SELECT_PENG holds "corSelectPeng", which has no leading s.
        /// </summary>
        public const string S_COR_SELECT_PENG = "corSelectPeng";
        public const string S_ENTER_GAME_COR = "sEnterGameCor";
        public const string S_REWARD_COR = "sRewardCor";
        /// <summary>
        /// These values have no leading r: "hit_boom", "hit_ice" and "un_hit_ice". "hit_ice" is a
        /// suffix of "un_hit_ice", so an EndsWith test would match both.
        /// </summary>
        public const string R_HIT_BOOM = "hit_boom";
        public const string R_HIT_ICE = "hit_ice";
        public const string R_HIT__UN_ICE = "un_hit_ice";
        /// <summary>
        /// S_ENTER_DRAGON_ROAD ("sEnterDragonRoad") and S_BEGIN_DRAGONROAD ("sBeginDragonRoad") are
        /// separate requests. Only the begin name has an R_ partner.
        /// </summary>
        public const string S_ENTER_DRAGON_ROAD = "sEnterDragonRoad";
        public const string S_BEGIN_DRAGONROAD = "sBeginDragonRoad";
        public const string R_BEGIN_DRAGONROAD = "rBeginDragonRoad";
        public const string CHOOSE_PET_OVER_DRAGONROAD = "choosePetOverDragonRoad";
        public const string S_DRAGONBOAT_DICE = "sDragonBoatDice";
        public const string R_DRAGONBOAT_DICE = "rDragonBoatDice";
        public const string R_NEW_ROUND_DRAGONROAD = "rNewRoundDragonRoad";
        /// <summary>
        /// DRAGON_ROAD_SHOW_TOU_TIAN holds "showTouTian", which has nothing in common with the
        /// member name's first words.
        /// </summary>
        public const string DRAGON_ROAD_SHOW_TOU_TIAN = "showTouTian";
        public const string S_GETWARD_DRAGONROAD = "sGetWardDragonroad";
        public const string R_GETWARD_DRAGONROAD = "rGetWardDragonroad";
        /// <summary>
        /// This value repeats the member name in upper case ("S_NEWBIE_FREE_CLICK").
        /// </summary>
        public const string S_NEWBIE_FREE_CLICK = "S_NEWBIE_FREE_CLICK";
        /// <summary>
        /// R_UPDATE_CD is "rUpdateCd". S_CLEAR_TIME_ROAD holds "sClearCoolTimeRoad".
        /// </summary>
        public const string R_UPDATE_CD = "rUpdateCd";
        public const string S_CLEAR_TIME_ROAD = "sClearCoolTimeRoad";
        public const string S_COR_RANK = "sCorRank";
        public const string R_COR_RANK = "rCorRank";
        public const string S_SELECT_ZHANYAO_AWARD = "sSelectZhanYaoAward";
        /// <summary>
        /// The three hegemont requests have no R_ partners in this class.
        /// </summary>
        public const string S_RANK_HEGEMONT = "sRankHegemont";
        public const string S_ENTER_HEGEMONT = "sEnterHegemont";
        public const string S_HEGEMONT_ALL_RANK = "sHegemontAllRank";
        /// <summary>
        /// "sEnterWorldBoss" and "rEnterWorldBoss" pair by first letter.
        /// </summary>
        public const string S_ENTER_WORLDBOSS = "sEnterWorldBoss";
        public const string R_ENTER_WORLDBOSS = "rEnterWorldBoss";
        public const string S_JOIN_FACTION_WAR = "sJoinFactionWar";
        public const string S_EXIT_FACTION_WAR = "sExitFactionWar";
        public const string S_GET_FACTION_WAR_RANK = "sGetFactionWarRank";
        public const string S_GET_PLAYER_POSITION = "sGetPlayerPosition";
        /// <summary>
        /// CHANGE_PLAYER_LABEL_COLOR holds "sChangePlayerLabelColor", starting with s although the
        /// member has no S_ prefix.
        /// </summary>
        public const string CHANGE_PLAYER_LABEL_COLOR = "sChangePlayerLabelColor";
        public const string SET_FACTION_WAR_RANKING_DATA = "setFactionWarRankingData";
        public const string S_GET_INSTANCE_RANKING_DATA = "sGetInstanceRankingData";
        public const string S_REQUEST_INFO_FIRST_TIME = "sRequestInfoFirstTime";
        //--------------------------------------------------------------------------------系统设置
        public const string S_SYS_SETTING_INFO = "sSettingInfo";
        /// <summary>
        /// The settings values read "sSettingInfo" and "sEditSetting" rather than following the
        /// member names' wording, and each pairs with an r value.
        /// </summary>
        public const string R_SYS_SETTING_INFO = "rSettingInfo";
        public const string S_EDIT_SYS_SETTING = "sEditSetting";
        public const string R_EDIT_SYS_SETTING = "rEditSetting";
        /// <summary>
        /// These three values differ in style: "SettingNotice", "Get_bloodPoolInfo" and
        /// "use_Medicine". Each must be matched exactly.
        /// </summary>
        public const string SETTING_NOTICE = "SettingNotice";
        public const string GET_BLOODPOOLINFO = "Get_bloodPoolInfo";
        public const string USE_MEDICINE = "use_Medicine";
        //--------------------------------------------------------------------------------挂机
        public const string S_START_HOOKING = "sStartHooking";
        /// <summary>
        /// The start, stop and two info hooking requests have no R_ partners here. "sHookingInfo"
        /// and "sEditHookingInfo" share no prefix.
        /// </summary>
        public const string S_STOP_HOOKING = "sStopHooking";
        public const string S_HOOKING_INFO = "sHookingInfo";
        public const string S_EDIT_HOOKING_INFO = "sEditHookingInfo";
        //--------------------------------------------------------------------------------反馈
        public const string S_OPENFEEDBACK = "sOpenFeedBack";
        /// <summary>
        /// The feedback names pair by first letter, for example "sSubmitFb" and "rSubmitFb".
        /// </summary>
        public const string R_OPENFEEDBACK = "rOpenFeedBack";
        public const string S_OPENREPLY = "sOpenReply";
        public const string R_OPENREPLY = "rOpenReply";
        public const string S_SUBMITFB = "sSubmitFb";
        public const string R_SUBMITFB = "rSubmitFb";
        public const string S_READREPLY = "sReadReply";
        public const string R_READREPLY = "rReadReply";
        public const string S_DELREPLY = "sDelReply";
        public const string R_DELREPLY = "rDelReply";
        /// <summary>
        /// NEWREPLY holds "NewReply", with a capital N.
        /// </summary>
        public const string NEWREPLY = "NewReply";
        public const string S_ASSESS = "sAssess";
        public const string R_ASSESS = "rAssess";
        /// <summary>
        /// The resource reward state pair differs by first letter. S_RESOURCE_REWARD_GET has no R_
        /// partner.
        /// </summary>
        public const string S_RESOURCE_REWARD_STATE = "sResourceRewardState";
        public const string R_RESOURCE_REWARD_STATE = "rResourceRewardState";
        public const string S_RESOURCE_REWARD_GET = "sResourceRewardGet";
        /// <summary>
        /// HIDE_DOWNLOAD_ICON repeats its member name in upper case as its value.
        /// </summary>
        public const string HIDE_DOWNLOAD_ICON = "HIDE_DOWNLOAD_ICON";
        /// <summary>
        /// R_UPDATE_STATE holds "RupdateState": an upper-case R followed by a lower-case u.
        /// </summary>
        public const string R_UPDATE_STATE = "RupdateState";
        //--------------------------------------------------------------------------------公告
        public const string S_GETANNOUNCE = "sGetAnnouncement";
        public const string R_GETANNOUNCE = "rGetAnnouncement";
        /// <summary>
        /// These values are upper case with underscores ("S_GET_ANNOUNCE_REWARD"), unlike the
        /// announcement pair above.
        /// </summary>
        public const string S_GET_ANNOUNCE_REWARD = "S_GET_ANNOUNCE_REWARD";
        public const string R_GET_ANNOUNCE_REWARD = "R_GET_ANNOUNCE_REWARD";
        public const string S_GET_AREA_INFO = "sGetAreaInfo";
        public const string R_GET_AREA_INFO = "rGetAreaInfo";
        public const string S_CLOSE_AREA = "sCloseArea";
        public const string S_GET_AREA_TIME_MONEY = "sGetAreaTimeMoney";
        public const string R_GET_AREA_TIME_MONEY = "rGetAreaTimeMoney";
        /// <summary>
        /// "sGetAreaTime" is a prefix of "sGetAreaTimeMoney", so only full equality separates them.
        /// </summary>
        public const string S_GET_AREA_TIME = "sGetAreaTime";
        public const string R_GET_AREA_TIME = "rGetAreaTime";
        public const string S_FIGHT_AREA = "sFightArea";
        /// <summary>
        /// S_GET_REWARD holds "sAreaReward", and it is a separate string from S_GETAWARD
        /// ("sGetAward") further down.
        /// </summary>
        public const string S_GET_REWARD = "sAreaReward";
        public const string R_AREA_DOUBLE_KILL_INFO = "rAreaDoubleKillInfo";
        public const string ON_UPDATE_AREA_DATA = "onUpdateAreaData";
        public const string S_GET_AREA_COOL_TIME = "sGetAreaCoolTime";
        public const string R_GET_AREA_COOL_TIME = "rGetAreaCoolTime";
        public const string R_AREA_BEGIN = "rAreaBegin";
        public const string S_CLICK_CLEAR_COOLTIME = "'clickAreaClearCoolTime";
        /// <summary>
        /// L_REFRESH_AREA_ICON_EFFECT holds "lRefreshAreaMainIcon". The value does not follow the
        /// member name's wording.
        /// </summary>
        public const string L_REFRESH_AREA_ICON_EFFECT = "lRefreshAreaMainIcon";
        /// <summary>
        /// "sEnterShushan" has no R_ partner. The boss info names pair by first letter.
        /// </summary>
        public const string S_ENTER_SHUSHAN = "sEnterShushan";
        public const string S_GET_SHUSHAN_BOSS_INFO = "sGetShushanBossInfo";
        public const string R_GET_SHUSHAN_BOSS_INFO = "rGetShushanBossInfo";
        public const string S_GET_VENDETTA_RECORD_INFO = "sGetVendettaRecordInfo";
        public const string R_GET_VENDETTA_RECORD_INFO = "rGetVendettaRecordInfo";
        public const string S_GETACTIVITYRATE = "sGetActivityRate";
        public const string R_GETCHARGEINFO = "rGetChargeInfo";
        public const string R_GETVIPINFO = "rGetVipInfo";
        /// <summary>
        /// The R_ names from level back to zhanyao back have no S_ partners in this class. Each
        /// value is "rGet" followed by a word and "Back".
        /// </summary>
        public const string R_GETLEVELBACK = "rGetLevelBack";
        public const string R_GETFORCEBACK = "rGetForceBack";
        public const string R_GETPETBACK = "rGetPetBack";
        public const string R_GETFASHIONBACK = "rGetFashionBack";
        public const string R_GETINTENSIFYBACK = "rGetIntensifyBack";
        public const string R_GETFACTIONBACK = "rGetFactionBack";
        public const string R_GETZHANYAOBACK = "rGetZhanYaoBack";
        public const string S_GETAWARD = "sGetAward";
        public const string R_GETAWARD = "rGetAward";
        /// <summary>
        /// SHOWICON holds "ShowIcon", and SHOW_ICON in the right-hand icon group holds "sShowIcon".
        /// These are different strings even though both member names say show icon.
        /// </summary>
        public const string SHOWICON = "ShowIcon";
        /// <summary>
        /// The discount names pair by first letter: "sGetDiscountInfo"/"rGetDiscountInfo" and
        /// "sBuyDiscount"/"rBuyDiscount".
        /// </summary>
        public const string S_GETDISCOUNTINFO = "sGetDiscountInfo";
        public const string R_GETDISCOUNTINFO = "rGetDiscountInfo";
        public const string S_BUYDISCOUNT = "sBuyDiscount";
        public const string R_BUYDISCOUNT = "rBuyDiscount";
        public const string NOTICE_CLOSE_SERVINGACTIVITY = "closeServingActivity";
        public const string SGETCHARGEINFO = "sGetChargeInfo";
        public const string RGETCHARGEINFO = "rGetChargeInfo";
        /// <summary>
        /// SGETCHARGEAWARD is "sGetChargeAward" and RGETCHARGEAWARD is "RGetChargeAward" with a
        /// capital R. A test for a lower-case leading r misses the second one.
        /// </summary>
        public const string SGETCHARGEAWARD = "sGetChargeAward";
        public const string RGETCHARGEAWARD = "RGetChargeAward";
        public const string CHARGESTATUE = "ChargeStatue";
        public const string HASCHARGEAWARD = "HasChargeAward";
        /// <summary>
        /// The L_ values here keep the "L_" text ("L_RefleshChargeStatus"), unlike the L_ values in
        /// the divine group, which start with a plain lower-case l.
        /// </summary>
        public const string L_REFLESH_CHARGE_STATUS = "L_RefleshChargeStatus";
        public const string L_REFLESH_CHARGE_UISTYLE = "L_RefleshChargeUIStyle";
        /// <summary>
        /// The DR_ members drop the underscores in their values ("DRLCloseWindow", "DRSGetReward",
        /// "DRRGetReward"). The third letter of each value carries the L, S or R of the member
        /// name.
        /// </summary>
        public const string DR_L_CLOSE_WINDOW = "DRLCloseWindow";
        public const string DR_L_SELECT_INGOT_ITEM = "DRLSelectIngotItem";
        public const string DR_L_REFRESH_PROGRESS_BAR = "DRLRefreshProgressBar";
        public const string DR_S_GET_REWARD_INFO = "DRSGetRewardInfo";
        public const string DR_S_GET_REWARD = "DRSGetReward";
        public const string DR_R_GET_REWARD = "DRRGetReward";
        public const string DR_L_ICON_HANDLE = "DRLIconHandle";
        /// <summary>
        /// The buff values are lower case with an underscore ("s_buff", "r_buff").
        /// </summary>
        public const string S_BUFF = "s_buff";
        public const string R_BUFF = "r_buff";
        public const string SHOWREWARD = "showReward";
        /// <summary>
        /// The daily task values start with capitals ("LRefreshDailyTaskInfo",
        /// "SGetDailyTaskReward"). A test for a lower-case leading letter misses them.
        /// </summary>
        public const string L_REFRESH_DAILYTASK_INFO = "LRefreshDailyTaskInfo";
        public const string S_GET_DAILYTASK_REWARD = "SGetDailyTaskReward";
        public const string S_GET_DAILYTASK_INFO = "SGetDailyTaskInfo";
        public const string L_REFRESH_DAILYTASK_ICON_EFFECT = "LRefreshDailyTaskIconEffect";
        public const string L_JUMP_OTHER_WINDOW_FROM_DAILYTASK = "LJumpOtherWindowFromDailyTask";
        /// <summary>
        /// "s_GetLvAward" is a prefix of "s_GetLvAwardInfo", and the same holds for the "r_" pair.
        /// </summary>
        public const string S_GETLVAWARDINFO = "s_GetLvAwardInfo";
        public const string R_GETLVAWARDINFO = "r_GetLvAwardInfo";
        public const string S_GETLVAWARD = "s_GetLvAward";
        public const string R_GETLVAWARD = "r_GetLvAward";
        public const string OPENLVAWARDICON = "OpenLvAwardIcon";
        /// <summary>
        /// The sacrifice S_ values end in "Req" ("sSacrificeBallInfoReq"), while their R_ partners
        /// do not ("rSacrificeBallInfo"). Swapping the first letter therefore does not give the
        /// partner.
        /// </summary>
        public const string S_SACRIFICE_BALL_INFO_REQ = "sSacrificeBallInfoReq";
        public const string R_SACRIFICE_BALL_INFO = "rSacrificeBallInfo";
        public const string S_SACRIFICE_RESULT_INFO_REQ = "sSacrificeResultInfoReq";
        public const string R_SACRIFICE_RESULT_INFO = "rSacrificeResultInfo";
        public const string L_SACRIFICE_ICON_EFFECT = "rSacrificeIconEffect";
        public const string L_SACRIFICE_SHOW_UI_EFFECT = "lSacrificeShowUIEffect";
        /// <summary>
        /// The wealthy values use the "s_"/"r_" style. S_CLOSEWEALTHY and R_NEWWEALTHYINFO have no
        /// partner under the other prefix.
        /// </summary>
        public const string S_GETWEALTHYINFO = "s_GetWealthyInfo";
        public const string S_CLOSEWEALTHY = "s_CloseWealthy";
        public const string R_GETWEALTHYINFO = "r_GetWealthyInfo";
        public const string R_NEWWEALTHYINFO = "r_NewWealthyInfo";
        /// <summary>
        /// PLAYJYZBEFFECT ("PlayJyzbEffect") and ISOPENWEALTHY ("IsOpenWealthy") start with
        /// capitals.
        /// </summary>
        public const string PLAYJYZBEFFECT = "PlayJyzbEffect";
        public const string ISOPENWEALTHY = "IsOpenWealthy";
        /// <summary>
        /// The vote and welkin member names mix cases (S_GetVotePanelInfo) and have to be
        /// referenced exactly as declared. Their values use the "s_"/"r_" style.
        /// </summary>
        public const string S_GetVotePanelInfo = "s_GetVotePanelInfo";
        public const string R_GetVotePanelInfo = "r_GetVotePanelInfo";
        public const string S_Vote = "s_Vote";
        public const string S_EnterTowardsWelKin = "s_EnterTowardsWelkin";
        public const string S_GetWelkinRankInfo = "s_GetWelkinRankInfo";
        public const string R_GetWelkinRankInfo = "r_GetWelkinRankInfo";
        /// <summary>
        /// These names ("TowardsWelkinWatchingStatue", "TWTimeNotices", "ExitFubenTw",
        /// "CantOpenActivity") are PascalCase values with no S_ or R_ form.
        /// </summary>
        public const string TowardsWelkinWatchingStatue = "TowardsWelkinWatchingStatue";
        public const string S_ASKWATCH = "s_AskWatch";
        public const string TWTimeNotices = "TWTimeNotices";
        public const string ExitFubenTw = "ExitFubenTw";
        public const string CantOpenActivity = "CantOpenActivity";
        public const string SHOWTWINFOPANEL = "ShowTWInfoPanel";
        /// <summary>
        /// The car choose and car info names pair by first letter in the "s_"/"r_" style, for
        /// example "s_FEChooseCar"/"r_FEChooseCar".
        /// </summary>
        public const string S_FE_CHOOSE_CAR = "s_FEChooseCar";
        public const string R_FE_CHOOSE_CAR = "r_FEChooseCar";
        public const string S_FE_CAR_INFO = "s_FECarInfo";
        public const string R_FE_CAR_INFO = "r_FECarInfo";
        public const string S_FACTION_EXPRESS_ENTER = "s_FactionExpressEnter";
        public const string R_FACTION_EXPRESS_ENTER = "r_FactionExpressEnter";
        public const string S_FE_RANK_INFO = "s_FERankInfo";
        public const string R_FE_RANK_INFO = "r_FERankInfo";
        /// <summary>
        /// "s_FECarPosition" is a prefix of "s_FECarPositionInfo", so only full equality separates
        /// them.
        /// </summary>
        public const string S_FE_CAR_POSITION_INFO = "s_FECarPositionInfo";
        public const string R_FE_CAR_POSITION_INFO = "r_FECarPositionInfo";
        public const string S_FE_CAR_POSITION = "s_FECarPosition";
        public const string R_FE_CAR_POSITION = "r_FECarPosition";
        //--------------------------------------------------------------------------------翅膀
        public const string S_GETWINGINFO = "S_GetWingInfo";
        /// <summary>
        /// The wing values start with "S_" or "R_" and continue in PascalCase ("R_GetWingInfo"), a
        /// style that differs from the mount and pet groups.
        /// </summary>
        public const string R_GETWINGINFO = "R_GetWingInfo";
        public const string S_LVLUPWING = "S_LvlUpWing";
        public const string R_LVLUPWING = "R_LvlUpWing";
        public const string S_CHANGEWING = "S_ChangeWing";
        public const string R_CHANGEWING = "R_ChangeWing";
        /// <summary>
        /// UPADTEWING holds "UpdateWing", and OnWingSkill holds "OnWingSkill".
        /// </summary>
        public const string UPADTEWING = "UpdateWing";
        public const string OnWingSkill = "OnWingSkill";
        //--------------------------------------------------------------------------------基金
        public const string S_FUND_BUY = "S_FundBuy";
        /// <summary>
        /// The fund values follow the "S_" PascalCase style ("S_FundBuy"). Only the information
        /// name has an R_ partner.
        /// </summary>
        public const string S_FUND_GET_AWARD = "S_FundGetAward";
        public const string S_FUND_INFORMATION = "S_FundInformation";
        public const string R_FUND_INFORMATION = "R_FundInformation";
        public const string L_FUND_SHOW_ICON_EFFECT = "L_FundShowIconEffect";
        /// <summary>
        /// "sFlyUp" is a prefix of "sFlyUpInfo". Only the info name has an R_ partner.
        /// </summary>
        public const string S_FLY_UP_INFO = "sFlyUpInfo";
        public const string R_FLY_UP_INFO = "rFlyUpInfo";
        public const string S_FLY_UP = "sFlyUp";
        public const string S_ACCRUAL_RECHARGE = "sAccrualRecharge";
        public const string UPDATE_RECHARGE_STATE = "updateRechargeState";
        /// <summary>
        /// The panic info names pair by first letter. S_PANIC_BUY ("sPanicBuy") has no R_ partner.
        /// </summary>
        public const string S_PANIC_INFO = "sPanicInfo";
        public const string R_PANIC_INFO = "rPanicInfo";
        public const string S_PANIC_BUY = "sPanicBuy";
        public const string S_GET_SERVER_FLAG = "sGetServerFlag";
        public const string R_GET_SERVER_FLAG = "rGetServerFlag";
        public const string S_GET_WONDERACTIVITY_INFO = "S_GetWonderActivityInfo";
        public const string L_REFLESH_WONDERACTIVITY_PANEL = "L_RefleshWonderActivityPanel";
        public const string S_GET_WONDERACTIVITY_AWARD = "S_GetWonderAcitvityAward";
        public const string L_REFLESH_WONDERACTIVITY_ICON = "L_RefleshWonderActivityIcon";
        /// <summary>
        /// The top war names pair by first letter, for example "sEnterTopWar"/"rEnterTopWar" and
        /// "sExitTopWar"/"rExitTopWar".
        /// </summary>
        public const string S_ENTERTOPWAR = "sEnterTopWar";
        public const string R_ENTERTOPWAR = "rEnterTopWar";
        public const string S_GETTOPWARINFO = "sGetTopWarInfo";
        public const string R_GETTOPWARINFO = "rGetTopWarInfo";
        public const string S_GETTOPEWARRANK = "sGetTopWarRank";
        public const string R_GETTOPEWARRANK = "rGetTopWarRank";
        public const string S_EXITTOPWAR = "sExitTopWar";
        public const string R_EXITTOPWAR = "rExitTopWar";
        /// <summary>
        /// READGONEXT ("ReadGoNext") and BACKLAST ("BackLast") start with capitals.
        /// </summary>
        public const string READGONEXT = "ReadGoNext";
        public const string BACKLAST = "BackLast";
        /// <summary>
        /// The enroll, enter and create-team requests have no R_ partners in this class.
        /// </summary>
        public const string S_PEAK_ENROLL = "sPeakEnroll";
        public const string S_PEAK_ENTER = "sPeakEnter";
        public const string S_PEAK_CREATE_TEAM = "sPeakCreateTeam";
        /// <summary>
        /// "sPeakTeamInfo" and "sPeakMyTeamInfo" are separate strings, and each pairs with its own
        /// r value.
        /// </summary>
        public const string S_PEAK_TEAM_INFO = "sPeakTeamInfo";
        public const string R_PEAK_TEAM_INFO = "rPeakTeamInfo";
        public const string S_PEAK_MY_TEAM_INFO = "sPeakMyTeamInfo";
        public const string R_PEAK_MY_TEAM_INFO = "rPeakMyTeamInfo";
        public const string S_PEAK_TEAM_LIST = "sPeakTeamList";
        public const string R_PEAK_TEAM_LIST = "rPeakTeamList";
        public const string S_PEAK_JOIN_TEAM = "sPeakJoinTeam";
        public const string R_PEAK_JOIN_TEAM = "rPeakJoinTeam";
        public const string S_PEAK_REQUEST_LIST = "sPeakRequestList";
        public const string R_PEAK_REQUEST_LIST = "rPeakRequestList";
        public const string S_PEAK_RESPONSE_REQUEST = "rPeakResponseRequest";
        public const string S_PEAK_ASSIGN_TEAMER = "sPeakAssignTeamer";
        public const string S_PEAK_KICKED_TEAM = "sPeakKickedTeam";
        public const string S_PEAK_DIVISION_INFO = "sPeakDivisionInfo";
        public const string R_PEAK_DIVISION_INFO = "rPeakDivisionInfo";
        public const string S_PEAK_INVITE = "sPeakInvite";
        public const string S_PEAK_RESPONSE_INVITE = "sPeakResponseInvite";
        public const string S_PEAK_DISSOLUTION_TEAM = "sPeakDissolutionTeam";
        public const string S_PEAK_EXIT_TEAM = "sPeakExitTeam";
        /// <summary>
        /// "sPeakBid" is a prefix of "sPeakBidList" and "sPeakBidTurns", so only full equality
        /// tells the three apart.
        /// </summary>
        public const string S_PEAK_BID_LIST = "sPeakBidList";
        public const string R_PEAK_BID_LIST = "rPeakBidList";
        public const string S_PEAK_BID = "sPeakBid";
        public const string S_PEAK_MY_BID_INFO = "sPeakMyBidInfo";
        public const string R_PEAK_MY_BID_INFO = "rPeakMyBidInfo";
        public const string S_PEAK_COMBAT_RESULT = "sPeakCombatResult";
        public const string R_PEAK_COMBAT_RESULT = "rPeakCombatResult";
        public const string S_PEAK_MY_RECORD = "sPeakMyRecord";
        public const string R_PEAK_MY_RECORD = "rPeakMyRecord";
        public const string S_PEAK_VS_SCHEME_LIST = "sPeakVsSchemeList";
        public const string R_PEAK_VS_SCHEME_LIST = "rPeakVsSchemeList";
        public const string S_PEAK_BID_TURNS = "sPeakBidTurns";
        public const string S_PEAK_WORTH_RANK = "sPeakWorthRank";
        public const string R_PEAK_WORTH_RANK = "rPeakWorthRank";
        public const string S_FACTION_VS_ENTER = "sFactionVSEnter";
        public const string S_FACTION_BID = "sFactionBid";
        /// <summary>
        /// R_FACTION_BID_LIST ("rFactionBidList") has no S_ partner here. "sFactionBid" is a prefix
        /// of "sFactionBidTurns".
        /// </summary>
        public const string S_FACTION_MY_BID_INFO = "sFactionMyBidInfo";
        public const string R_FACTION_MY_BID_INFO = "rFactionMyBidInfo";
        public const string R_FACTION_BID_LIST = "rFactionBidList";
        public const string S_FACTION_MY_RECORD = "sFactionMyRecord";
        public const string R_FACTION_MY_RECORD = "rFactionMyRecord";
        public const string S_FACTION_VS_SCHEME_LIST = "sFactionVsSchemeList";
        public const string R_FACTION_VS_SCHEME_LIST = "rFactionVsSchemeList";
        public const string S_FACTION_BID_TURNS = "sFactionBidTurns";
        public const string S_OTHER_FACTION_INFO = "sOtherFactionInfo";
        public const string R_OTHER_FACTION_INFO = "rOtherFactionInfo";
        /// <summary>
        /// The worth rank and score rank pairs differ only in one word, "Worth" versus "Score".
        /// </summary>
        public const string S_FACTION_WORTH_RANK = "sFactionWorthRank";
        public const string R_FACTION_WORTH_RANK = "rFactionWorthRank";
        public const string S_FACTION_SCORE_RANK = "sFactionScoreRank";
        public const string R_FACTION_SCORE_RANK = "rFactionScoreRank";
        public const string S_FACTION_OCCUPY_RES = "sFactionOccupyRes";
        /// <summary>
        /// "sEnterSelfDelivery" and "s_StartDelivery" follow different styles. The second carries
        /// an underscore after the s.
        /// </summary>
        public const string S_ENTERSELFDELIVERY = "sEnterSelfDelivery";
        public const string S_STARTDELIVERY = "s_StartDelivery";
        /// <summary>
        /// The car choose window pair is "s_OpenCarChooseWin"/"r_OpenCarChooseWin".
        /// </summary>
        public const string S_OPENCARCHOOSEWIN = "s_OpenCarChooseWin";
        public const string R_OPENCARCHOOSEWIN = "r_OpenCarChooseWin";
        /// <summary>
        /// EndingDelivery holds "EndingDelivery" and has no S_ or R_ form in this class.
        /// </summary>
        public const string EndingDelivery = "EndingDelivery";
        //--------------------------------------------------------------------------------结婚
        public const string S_GIVE_FLOWER = "sGiveFlower";
        /// <summary>
        /// "sRequestMarry" is a prefix of "sRequestMarryType". The flower, request and response
        /// names have no R_ partners.
        /// </summary>
        public const string S_REQUEST_MARRY = "sRequestMarry";
        public const string S_RESPONSE_MARRY = "sResponseMarry";
        public const string S_REQUEST_MARRY_TYPE = "sRequestMarryType";
        /// <summary>
        /// The jieyuan, divorce, keepsake and mend pairs each differ only in the first letter.
        /// </summary>
        public const string S_JIEYUAN_INFO = "sJieYuanInfo";
        public const string R_JIEYUAN_INFO = "rJieYuanInfo";
        public const string S_DIVORCE = "sDivorce";
        public const string R_DIVORCE = "rDivorce";
        public const string S_UPGRADE_KEEPSAKE = "sUpgradeKeepsake";
        public const string R_UPGRADE_KEEPSAKE = "rUpgradeKeepsake";
        public const string S_MEND_MARRY = "sMendMarry";
        public const string R_MEND_MARRY = "rMendMarry";
        //--------------------------------------------------------------------------------合成
        public const string S_GETCOMPOUNDINFO = "sGetCompoundInfo";
        /// <summary>
        /// The compound pairs differ in the first letter. CompoundItemClick is a PascalCase value
        /// equal to its member name.
        /// </summary>
        public const string R_GETCOMPOUNDINFO = "rGetCompoundInfo";
        public const string S_COMPOUNDITEM = "sCompoundItem";
        public const string R_COMPOUNDITEM = "rCompoundItem";
        public const string CompoundItemClick = "CompoundItemClick";
        /// <summary>
        /// The change-life and exchange names pair by first letter, for example
        /// "sDoExchange"/"rDoExchange".
        /// </summary>
        public const string S_ENTERCHANGELIFE = "sEnterChangeLife";
        public const string S_DOCHANGELIFE = "sDoChangeLife";
        public const string S_ENTEREXCHANGE = "sEnterExchange";
        public const string S_DOEXCHANGE = "sDoExchange";
        public const string S_QUICK_BUY = "sQuickBuy";
        public const string R_ENTERCHANGELIFE = "rEnterChangeLife";
        public const string R_DOCHANGELIFE = "rDoChangeLife";
        public const string R_ENTEREXCHANGE = "rEnterExchange";
        public const string R_DOEXCHANGE = "rDoExchange";
        public const string R_QUICK_BUY = "rQuickBuy";
        /// <summary>
        /// The boss data pair is "sBossData"/"rBossData".
        /// </summary>
        public const string S_BOSSDATA = "sBossData";
        public const string R_BOSSDATA = "rBossData";
        /// <summary>
        /// These member names mix cases (S_EnterBossPage, R_RefreshPage). Their values pair by
        /// first letter.
        /// </summary>
        public const string S_EnterBossPage = "sEnterBossPage";
        public const string R_EnterBossPage = "rEnterBossPage";
        public const string S_EnterOtherPage = "sEnterOtherPage";
        public const string R_EnterOtherPage = "rEnterOtherPage";
        public const string S_RefreshPage = "sRefreshPage";
        public const string R_RefreshPage = "rRefreshPage";
        public const string S_EnterScene = "sEnterScene";
        public const string R_EnterScene = "rEnterScene";
        /// <summary>
        /// S_OwnerPanl holds "sOwnerPanel" and has no R_ partner.
        /// </summary>
        public const string S_CreatePanel = "sCreatePanel";
        public const string R_CreatePanel = "rCreatePanel";
        public const string S_OwnerPanl = "sOwnerPanel";
        public const string SHOW_BOSS_MODEL = "showBossModel";
        //--------------------------------------------------------------------------------仓库
        public const string S_WAREHOUSE_INFO = "sWarehouseInfo";
        /// <summary>
        /// The warehouse group has five S_/R_ pairs, such as "sSortWarehouse"/"rSortWarehouse".
        /// </summary>
        public const string S_PUT_IN_WAREHOUSE = "sPutInWarehouse";
        public const string S_SORT_WAREHOUSE = "sSortWarehouse";
        public const string S_ENABLE_WAREHOUSE = "sEnableWarehouse";
        public const string S_TAKE_OUT_WAREHOUSE = "sTakeOutWarehouse";
        public const string WAREHOUSE_ITEM_INIT_FINISH = "warehouseItemInitFinish";
        public const string R_WAREHOUSE_INFO = "rWarehouseInfo";
        public const string R_PUT_IN_WAREHOUSE = "rPutInWarehouse";
        public const string R_SORT_WAREHOUSE = "rSortWarehouse";
        public const string R_ENABLE_WAREHOUSE = "rEnableWarehouse";
        public const string R_TAKE_OUT_WAREHOUSE = "rTakeOutWarehouse";
        /// <summary>
        /// The treasure names pair by first letter. "sDrawOnce" and "sDrawTenTimes" are separate
        /// from the treasure hunt values "sDrawHuntOnce" and "sDrawHuntTen".
        /// </summary>
        public const string S_TREASURE_PANEL_INFO = "sTreasurePanelInfo";
        public const string S_TREASURE_RECORD = "sTreasureRecord";
        public const string S_DRAW_ONCE = "sDrawOnce";
        public const string S_DRAW_TEN_TIMES = "sDrawTenTimes";
        public const string R_TREASURE_PANEL_INFO = "rTreasurePanelInfo";
        public const string R_TREASURE_RECORD = "rTreasureRecord";
        public const string R_DRAW_ONCE = "rDrawOnce";
        public const string R_DRAW_TEN_TIMES = "rDrawTenTimes";
        public const string S_DRAW_FIFTY_TIMES = "sDrawFiftyTimes";
        /// <summary>
        /// R_DRAW_FIFTY_TIMES holds "RDrawFiftyTimes" with a capital R. R_DRAW_ONCE and
        /// R_DRAW_TEN_TIMES start with a lower-case r.
        /// </summary>
        public const string R_DRAW_FIFTY_TIMES = "RDrawFiftyTimes";
        /// <summary>
        /// "sOpenTreasure" is a prefix of "sOpenTreasureHunt" (S_OPEN_TREASUREHUNT). A StartsWith
        /// test cannot separate them.
        /// </summary>
        public const string S_OPEN_TREASURE = "sOpenTreasure";
        public const string S_Close_TREASURE = "sCloseTreasure";
        public const string S_FREE_DRAW = "sFreeDraw";
        /// <summary>
        /// A_FREE_DRAW_LEFT_TIME holds "aFreeDrawLeftTime", with the lower-case a used by the A_
        /// members.
        /// </summary>
        public const string A_FREE_DRAW_LEFT_TIME = "aFreeDrawLeftTime";
        public const string S_TREASURE_STOCK_INFO = "sTreasureStockInfo";
        /// <summary>
        /// SORT_TREASURE_STOCK holds "sortTreasureStock", which starts with s although the member
        /// has no S_ prefix.
        /// </summary>
        public const string SORT_TREASURE_STOCK = "sortTreasureStock";
        public const string S_TAKE_OUT_TREASURE_STOCK = "sTakeOutTreasureStock";
        public const string S_YUNGONG = "sYungong";
        public const string S_DIRECT = "sDirect";
        public const string S_SHOUGONG = "sShougong";
        public const string S_XIANQI_EXCHANGE = "sXianqiExchange";
        /// <summary>
        /// The training info pair is "sTrainingInfo"/"rTrainingInfo".
        /// </summary>
        public const string S_TRAINING_INFO = "sTrainingInfo";
        public const string R_YUNGONG = "rYungong";
        public const string R_SHOUGONG = "rShougong";
        public const string R_TRAINING_INFO = "rTrainingInfo";
        public const string R_XIANQI_EXCHANGE = "rXianqiExchange";
        /// <summary>
        /// The siege names from enter to buy pair by first letter, for example
        /// "sProclaimSiege"/"rProclaimSiege".
        /// </summary>
        public const string S_ENTER_FACTION_SIEGE = "sEnterFactionSiege";
        public const string R_ENTER_FACTION_SIEGE = "rEnterFactionSiege";
        public const string S_GET_FACTION_SIEGE_STORE_INFO = "sGetFactionSiegeStoreInfo";
        public const string R_GET_FACTION_SIEGE_STORE_INFO = "rGetFactionSiegeStoreInfo";
        public const string S_GET_FACTION_SIEGE_ACTIVE_INFO = "sGetFactionSiegeActiveInfo";
        public const string R_GET_FACTION_SIEGE_ACTIVE_INFO = "rGetFactionSiegeActiveInfo";
        public const string S_GET_FACTION_SIEGE_APPLY = "sGetFactionSiegeApply";
        public const string R_GET_FACTION_SIEGE_APPLY = "rGetFactionSiegeApply";
        public const string S_PROCLAIM_SIEGE = "sProclaimSiege";
        public const string R_PROCLAIM_SIEGE = "rProclaimSiege";
        /// <summary>
        /// FACTION_SIEGE_ACTION_PANEL_INFO holds "FactionSiegeActionPanelInfo", which starts with a
        /// capital F.
        /// </summary>
        public const string FACTION_SIEGE_ACTION_PANEL_INFO = "FactionSiegeActionPanelInfo";
        public const string S_FACTION_SIEGE_BUY = "sFactionSiegeBuy";
        public const string R_FACTION_SIEGE_BUY = "rFactionSiegeBuy";
        public const string S_RESPECT_STATU = "rRespectStatu";
        /// <summary>
        /// R_ITEM_DATA ("rItemData") and R_PlayerModel ("rPlayerModel") have no S_ partners.
        /// </summary>
        public const string R_ITEM_DATA = "rItemData";
        public const string R_PlayerModel = "rPlayerModel";
        //--------------------------------------------------------------------------------仙盟仓库
        public const string S_GET_FACTION_WAREHOUSE_INFO = "sGetFactionWarehouseInfo";
        /// <summary>
        /// The faction warehouse pairs differ in the first letter. S_GET_APPLY_GOODS_LIST holds
        /// "sGetAskForGoodsList", which does not follow the member name's wording.
        /// </summary>
        public const string S_GET_APPLY_GOODS_LIST = "sGetAskForGoodsList";
        public const string S_SORT_FACTION_WAREHOUSE = "sSortFactionWarehouse";
        public const string S_PUT_IN_FACTION_WAREHOUSE = "sPutInFactionWarehouse";
        public const string S_TAKE_OUT_FACTION_WAREHOUSE = "sTakeOutFactionWarehouse";
        /// <summary>
        /// S_CHECK_APPLY_GOODS holds "sApplyGoods", and R_CHECK_APPLY_GOODS holds "rApplyGoods".
        /// </summary>
        public const string S_CHECK_APPLY_GOODS = "sApplyGoods";
        public const string S_GET_FACTION_WAREHOUSE_RECORDS = "sGetFactionWarehouseRecords";
        /// <summary>
        /// The open and close requests have no R_ partners here.
        /// </summary>
        public const string S_OPEN_FACTION_WAREHOUSE = "sOpenFactionWarehouse";
        public const string S_CLOSE_FACTION_WARESHOUE = "sCloseFactionWarehouse";
        public const string R_GET_FACTION_WAREHOUSE_INFO = "rGetFactionWarehouseInfo";
        public const string R_GET_APPLY_GOODS_LIST = "rGetAskForGoodsList";
        public const string R_SORT_FACTION_WAREHOUSE = "rSortFactionWarehouse";
        public const string R_PUT_IN_FACTION_WAREHOUSE = "rPutInFactionWarehouse";
        public const string R_TAKE_OUT_FACTION_WAREHOUSE = "rTakeOutFactionWarehouse";
        public const string R_CHECK_APPLY_GOODS = "rApplyGoods";
        public const string R_GET_FACTION_WAREHOUSE_RECORDS = "rGetFactionWarehouseRecords";
        /// <summary>
        /// "sOpenActivity"/"rOpenActivity" and "sGetActivityPanelInfo"/"rGetActivityPanelInfo" pair
        /// by first letter.
        /// </summary>
        public const string S_OPEN_ACTIVITY = "sOpenActivity";
        public const string S_DRAW_ACTIVITY_AWARD = "sGetActivityAward";
        public const string S_GET_ACTIVITY_PANEL_INFO = "sGetActivityPanelInfo";
        public const string R_OPEN_ACTIVITY = "rOpenActivity";
        public const string R_DRAW_ACTIVITY_AWARD = "rGetActivityAward";
        public const string R_GET_ACTIVITY_PANEL_INFO = "rGetActivityPanelInfo";
        /// <summary>
        /// ASK_FLOWER ("askFlower") has no S_ or R_ form in this class.
        /// </summary>
        public const string ASK_FLOWER = "askFlower";
        //--------------------------------------------------------------------------------交易
        public const string S_REQUEST_TRADE = "sRequestTrade";
        /// <summary>
        /// The trade group has seven S_/R_ pairs, for example "sLockTrade"/"rLockTrade".
        /// </summary>
        public const string S_RESPOND_TRADE_REQUEST = "sRespondTradeRequest";
        public const string S_PUT_IN_TRADE = "sPutInTrade";
        public const string S_TAKE_OUT_TRADE = "sTakeOutTrade";
        public const string S_LOCK_TRADE = "sLockTrade";
        public const string S_APPLY_TRADE = "sApplyTrade";
        public const string S_CANCEL_TRADE = "sCancelTrade";
        public const string R_REQUEST_TRADE = "rRequestTrade";
        public const string R_RESPOND_TRADE_REQUEST = "rRespondTradeRequest";
        public const string R_PUT_IN_TRADE = "rPutInTrade";
        public const string R_TAKE_OUT_TRADE = "rTakeOutTrade";
        public const string R_LOCK_TRADE = "rLockTrade";
        public const string R_APPLY_TRADE = "rApplyTrade";
        public const string R_CANCEL_TRADE = "rCancelTrade";
        /// <summary>
        /// The A_ trade values use a lower-case a. A_NOTICE_TRADE_INVITER is written
        /// "aNOticeTradeInviter", and a caller must match that capitalisation.
        /// </summary>
        public const string A_NOTICE_TRADE_INVITEE = "aNoticeTradeInvitee";
        public const string A_NOTICE_TRADE_INVITER = "aNOticeTradeInviter";
        public const string A_TRADE_REQUEST_IS_REJECTED = "aTradeRequestIsRejected";
        public const string A_DISAPPEAR_TRADE_ICON = "aDisappearTradeIcon";
        public const string A_CANCEL_TRADE = "aCancelTrade";
        public const string A_PUT_IN_TRADE = "aPutInTrade";
        public const string A_TAKE_OUT_TRADE = "aTakeOutTrade";
        public const string A_ATIVATE_TRADE_BUTTON = "aAtivateTradeButton";
        public const string A_TRADE_SUCCESS = "aTradeSuccess";
        public const string A_OPPOSITE_LOCK = "aOppositeLock";
        //--------------------------------------------------------------------------------结拜
        public const string S_SWORN = "sSworn";
        /// <summary>
        /// The sworn group pairs each S_ value with an R_ value that differs in the first letter,
        /// for example "sGiveWine"/"rGiveWine".
        /// </summary>
        public const string S_OPEN_SWORN_PANEL = "sOpenSwornPanel";
        public const string S_CHANGE_OATH = "sChangeOath";
        public const string S_GIVE_WINE = "sGiveWine";
        public const string S_PART_COMPANY = "sPartCompany";
        public const string S_EASY_FORM_TEAM = "sEasyFormTeam";
        public const string S_OPEN_SWORN_MISSION_PANEL = "sOpenSwornMissionPanel";
        public const string S_DRAW_SWORN_MISSION_AWARD = "sDrawSwornMissionAward";
        public const string R_SWORN = "rSworn";
        public const string R_OPEN_SWORN_PANEL = "rOpenSwornPanel";
        public const string R_CHANGE_OATH = "rChangeOath";
        public const string R_GIVE_WINE = "rGiveWine";
        public const string R_PART_COMPANY = "rPartCompany";
        public const string R_EASY_FORM_TEAM = "rEasyFormTeam";
        public const string R_OPEN_SWORN_MISSION_PANEL = "rOpenSwornMissionPanel";
        public const string R_DRAW_SWORN_MISSION_AWARD = "rDrawSwornMissionAward";
        /// <summary>
        /// The A_ sworn values start with a lower-case a ("aSwornID", "aSwornIsRejected",
        /// "aPopSwornConfirmPanel").
        /// </summary>
        public const string A_SWORN_ID = "aSwornID";
        public const string A_SWORN_IS_REJECTED = "aSwornIsRejected";
        public const string A_POP_SWORN_CONFIRM_PANEL = "aPopSwornConfirmPanel";
        /// <summary>
        /// RETURN_SWORN_PANEL holds "returnSwornPanel", which starts with r although the member has
        /// no R_ prefix.
        /// </summary>
        public const string RETURN_SWORN_PANEL = "returnSwornPanel";
        public const string S_SWORN_SHOW_TIPS = "sSwornShowTips";
        /// <summary>
        /// The window info pair is "sGetWindowInfo"/"rGetWindowInfo".
        /// </summary>
        public const string S_GET_WINDOW_INFO = "sGetWindowInfo";
        public const string R_GET_WINDOW_INFO = "rGetWindowInfo";
        public const string S_FUBEN_TEAM = "sFuBenTeam";
        /// <summary>
        /// S_SAVE_PEOPLE ("sSavePeople") has no R_ partner.
        /// </summary>
        public const string S_SAVE_PEOPLE = "sSavePeople";
        //--------------------------------------------------------------------------------法宝
        public const string CLICKTALISMAN = "ClickTalisman";
        /// <summary>
        /// CLICKTALISMAN holds "ClickTalisman". The change pair is
        /// "sChangeTalisman"/"rChangeTalisman".
        /// </summary>
        public const string S_CHANGE_TALISMAN = "sChangeTalisman";
        public const string R_CHANGE_TALISMAN = "rChangeTalisman";
        /// <summary>
        /// The upgrade and soul names come in four pairs, each differing only in the first letter.
        /// </summary>
        public const string S_GETTALISMAN_UPGRADE = "sGetTalismanUpgradeInfo";
        public const string R_GETTALISMAN_UPGRADE = "rGetTalismanUpgradeInfo";
        public const string S_ACTIVITYTLISMAN_UPGRADE = "sActivityTalismanUpgrade";
        public const string R_ACTIVITYTLISMAN_UPGRADE = "rActivityTalismanUpgrade";
        public const string S_UPGRADETALISMAN = "sUpgradeTalisman";
        public const string R_UPGRADETALISMAN = "rUpgradeTalisman";
        public const string S_GETTALISMAN_SOUL = "sGetTalismanSoulInfo";
        public const string R_GETTALISMAN_SOUL = "rGetTalismanSoulInfo";
        public const string S_ACTIVITYTLISMAN_SOUL = "sActivityTalismanSoul";
        public const string R_ACTIVITYTLISMAN_SOUL = "rActivityTalismanSoul";
        public const string S_SOULTALISMAN = "sSoulTalisman";
        public const string R_SOULTALISMAN = "rSoulTalisman";
        //--------------------------------------------------------------------------------坐骑装备
        public const string S_MOUNT_EQUIP_PANEL_INFO = "sMountEquipPanelInfo";
        /// <summary>
        /// The mount equipment pairs differ in the first letter. S_PUT_ON_EQUIP holds "sPutUpEquip"
        /// and R_PUT_ON_EQUIP holds "rPutUpEquip".
        /// </summary>
        public const string S_MOUNT_EQUIP_INFO = "sMountEquipInfo";
        public const string S_PUT_ON_EQUIP = "sPutUpEquip";
        /// <summary>
        /// S_GET_OFF_EQUIP is "sGetOffEquip", with a capital O. S_GETOFF_EQUIP in the equipment
        /// group is "sGetoffEquip", so the two values differ only in that letter's case.
        /// </summary>
        public const string S_GET_OFF_EQUIP = "sGetOffEquip";
        public const string S_EQUIP_COMPOUND = "sEquipCompound";
        public const string R_MOUNT_EQUIP_PANEL_INFO = "rMountEquipPanelInfo";
        public const string R_MOUNT_EQUIP_INFO = "rMountEquipInfo";
        public const string R_PUT_ON_EQUIP = "rPutUpEquip";
        public const string R_GET_OFF_EQUIP = "rGetOffEquip";
        public const string R_EQUIP_COMPOUND = "rEquipCompound";
        /// <summary>
        /// R_MOUNT_EQUIP_LIST, REFRESH_MOUNT_EQUIP_LIST and UPDATE_MOUNT_EQUIP_LIST all end in
        /// "MountEquipList" but start differently.
        /// </summary>
        public const string R_MOUNT_EQUIP_LIST = "rMountEquipList";
        public const string REFRESH_MOUNT_EQUIP_LIST = "refreshMountEquipList";
        /// <summary>
        /// MOUNT_EQUIP_LIST_ITEM_INIT_FINISH holds "sMountEquipListItemInitFinsh", which starts
        /// with s although the member has no S_ prefix.
        /// </summary>
        public const string MOUNT_EQUIP_LIST_ITEM_INIT_FINISH = "sMountEquipListItemInitFinsh";
        public const string A_MOUNT_EQUIP_OPEN = "aMountEquipOpen";
        public const string UPDATE_MOUNT_EQUIP_LIST = "updateMountEquipList";
        /// <summary>
        /// PUT_IN_MOUNT_EQUIP ("putInMountEquip") and GET_OUT_MOUNT_EQUIP ("getOutMountEquip") have
        /// no S_ or R_ form.
        /// </summary>
        public const string PUT_IN_MOUNT_EQUIP = "putInMountEquip";
        public const string GET_OUT_MOUNT_EQUIP = "getOutMountEquip";
        public const string UPDATE_GOLD = "updateGold";
        //--------------------------------------------------------------------------------神器
        public const string S_GET_ARTIFACT_INFO = "sGetArtifactInfo";
        /// <summary>
        /// The artifact pairs differ in the first letter. S_USE_ARTIFACT_FRAGMENT holds
        /// "sUserArtifactFragment".
        /// </summary>
        public const string S_USE_ARTIFACT_FRAGMENT = "sUserArtifactFragment";
        public const string S_SET_AUTO_USE_FRAGMENT = "sSetAutoUseFragment";
        public const string R_GET_ARTIFACT_INFO = "rGetArtifactInfo";
        public const string R_USE_ARTIFACT_FRAGMENT = "rUserArtifactFragment";
        public const string R_SET_AUTO_USE_FRAGMENT = "rSetAutoUseFragment";
        public const string ARTIFACT_CAN_ACTIVATE = "artifactCanActivate";
        /// <summary>
        /// The box info pair is "sGetBoxInfo"/"rGetBoxInfo".
        /// </summary>
        public const string S_GET_BOX_INFO = "sGetBoxInfo";
        public const string R_GET_BOX_INFO = "rGetBoxInfo";
        /// <summary>
        /// S_SHOW_FASHION ("sShowFashion") and S_CHOOSE_FASHION ("sChooseFashion") are separate
        /// from SHOW_SELECTED_FASHION in the fashion group.
        /// </summary>
        public const string S_SHOW_FASHION = "sShowFashion";
        public const string R_SHOW_FASHION = "rShowFashion";
        public const string S_CHOOSE_FASHION = "sChooseFashion";
        public const string R_CHOOSE_FASHION = "rChooseFashion";
        /// <summary>
        /// S_GET_SPIN_INFO, S_LOTTERY and S_CLOSE_SPIN_WINDOW have no R_ partners.
        /// R_SHOW_LOTTERY_ICON has no S_ partner.
        /// </summary>
        public const string S_GET_SPIN_INFO = "sGetSpinInfo";
        public const string S_LOTTERY = "sLottery";
        public const string R_SHOW_LOTTERY_ICON = "rShowLotteryIcon";
        public const string S_CLOSE_SPIN_WINDOW = "sCloseSpinWindow";
        /// <summary>
        /// The masterpiece names pair by first letter. "sMasterPieceInfo" writes Piece with a
        /// capital P, while "sUpgradeMasterpiece" does not.
        /// </summary>
        public const string S_MASTERPIECE_INFO = "sMasterPieceInfo";
        public const string S_UPGRADE_MASTERPIECE = "sUpgradeMasterpiece";
        public const string S_WEAR_MASTERPIECE = "sWearMasterpiece";
        public const string R_MASTERPIECE_INFO = "rMasterPieceInfo";
        public const string R_UPGRADE_MASTERPIECE = "rUpgradeMasterpiece";
        public const string R_WEAR_MASTERPIECE = "rWearMasterpiece";
        public const string S_USE_TALENT_DRUG = "sUseTalentDrug";
        public const string R_USE_TALENT_DRUG = "rUseTalentDrug";
        public const string SHOW_MASTERPIECE_TALENT_TIPS = "showMasterpieceTalentTips";
        /// <summary>
        /// S_UPGRADE_MASTERPIECE_SOUL holds "sMasterpieceSoul", which has no "Upgrade" in it.
        /// </summary>
        public const string S_UPGRADE_MASTERPIECE_SOUL = "sMasterpieceSoul";
        public const string R_UPGRADE_MASTERPIECE_SOUL = "rMasterpieceSoul";
        public const string SELECT_MASTERPIECE_SOUL_SKILL = "selectMasterpieceSoulSkill";
        public const string SHOW_MASTERPIECE_SOUL_TIPS = "showMasterpieceSoulTips";
        //--------------------------------------------------------------------------------披风
        public const string S_PIFENG_INFO = "sPiFengInfo";
        /// <summary>
        /// The pifeng pairs differ in the first letter. The carving pair is
        /// "sPifengCarving"/"rPifengCarving", with a lower-case f.
        /// </summary>
        public const string S_UPGRADE_PIFENG = "sUpgradePiFeng";
        public const string S_WEAR_PIFENG = "sWearPiFeng";
        public const string R_PIFENG_INFO = "rPiFengInfo";
        public const string R_UPGRADE_PIFENG = "rUpgradePiFeng";
        public const string R_WEAR_PIFENG = "rWearPiFeng";
        public const string S_UPGRADE_PIFENG_CARVING = "sPifengCarving";
        public const string R_UPGRADE_PIFENG_CARVING = "rPifengCarving";
        public const string SHOW_PIFENG_CARVING_TIPS = "showPiFengCarvingTips";
        /// <summary>
        /// The hunter names pair by first letter where both exist. S_ENTER_HUNTER and
        /// S_BUY_HUNTER_SHOP have no R_ partners.
        /// </summary>
        public const string S_ENTER_HUNTER = "sEnterHunter";
        public const string S_GET_HUNTER_SHOP = "sGetHunterShop";
        public const string R_GET_HUNTER_SHOP = "rGetHunterShop";
        public const string S_BUY_HUNTER_SHOP = "sBuyHunterShop";
        public const string S_GET_HUNTER_RANK = "sGetHunterRank";
        public const string R_GET_HUNTER_RANK = "rGetHunterRank";
        public const string S_GET_GAME_BOX = "sGetGameBox";
        public const string R_GET_GAME_BOX = "rGetGameBox";
        /// <summary>
        /// The love gift info pair differs by first letter. S_DRAW_LOVEGIFT has no R_ partner.
        /// </summary>
        public const string S_LOVEGIFT_INFO = "sLoveGiftInfo";
        public const string S_DRAW_LOVEGIFT = "sDrawLoveGift";
        public const string R_LOVEGIFT_INFO = "rLoveGiftInfo";
        public const string A_SHOW_LOVEGIFT_ICON = "aShowLoveGiftIcon";
        /// <summary>
        /// The heart group has four S_ and three R_ names. S_UPGRADE_HEART has no R_ partner.
        /// </summary>
        public const string S_HEART_INFO = "sHeartInfo";
        public const string S_UPGRADE_HEART = "sUpgradeHeart";
        public const string S_UPGRADE_HEART_SKILL = "sUpgradeHeartSkill";
        public const string S_HEART_SKILL_INFO = "sHeartSkillInfo";
        public const string R_HEART_INFO = "rHeartInfo";
        public const string R_HEART_SKILL_INFO = "rHeartSkillInfo";
        public const string R_UPGRADE_HEART_SKILL = "rUpgradeHeartSkill";
        public const string SHOW_HEART_SKILL_TIPS = "showHeartSkillTips";
        /// <summary>
        /// The span rank and activity names pair by first letter. The A_ values end in upper-case
        /// "RANK" ("aOpenSpanRANK").
        /// </summary>
        public const string S_SPAN_RANK_INFO = "sSpanRankInfo";
        public const string S_SPAN_ACTIVITY_INFO = "sSpanActivityInfo";
        public const string R_SPAN_RANK_INFO = "rSpanRankInfo";
        public const string R_SPAN_ACTIVITY_INFO = "rSpanActivityInfo";
        public const string A_OPEN_SPAN_RANK = "aOpenSpanRANK";
        public const string A_CLOSE_SPAN_RANK = "aCloseSpanRANK";
        //--------------------------------------------------------------------------------足迹
        public const string LOOK_SPOOR_ILLUSION_INFO = "loockSpoorIllusionInfo";
        /// <summary>
        /// The upgrade, wear and set-illusion spoor names pair by first letter.
        /// </summary>
        public const string S_UPGRADE_SPOOR = "sUpgradeSpoor";
        public const string S_WEAR_SPOOR = "sWearSpoor";
        public const string S_SET_SPOOR_ILLUSION = "sSetSpoorIllusion";
        public const string S_SPOOR_INFO = "sSpoorInfo";
        public const string S_SPOOR_ILLUSION_INFO = "sSpoorIllusionInfo";
        public const string R_UPGRADE_SPOOR = "rUpgradeSpoor";
        public const string R_WEAR_SPOOR = "rWearSpoor";
        public const string R_SET_SPOOR_ILLUSION = "rSetSpoorIllusion";
        public const string R_SPOOR_INFO = "aSpoorInfo";
        public const string R_SPOOR_ILLUSION_INFO = "aSpoorIllusionInfo";
        /// <summary>
        /// A_SET_SPOOR_ILLUSION holds "aSetSpoorIllusion". It differs from "sSetSpoorIllusion" and
        /// "rSetSpoorIllusion" only in the first letter.
        /// </summary>
        public const string A_SET_SPOOR_ILLUSION = "aSetSpoorIllusion";
        public const string SHOW_SPOOR_EFFECT = "hideSpoorEffect";
        /// <summary>
        /// The limited sale info pair differs by first letter. R_DRAW_LIMITED_SALE holds
        /// "RDrawLimitedSale" with a capital R.
        /// </summary>
        public const string S_LIMITED_SALE_INFO = "sLimitedSaleInfo";
        public const string R_LIMITED_SALE_INFO = "rLimitedSaleInfo";
        public const string S_DRAW_LIMITED_SALE = "sDrawLimitedSale";
        public const string R_DRAW_LIMITED_SALE = "RDrawLimitedSale";
        public const string A_SHOW_LIMITED_SALE_ICON = "aShowLimitedSaleIcon";
        /// <summary>
        /// A_SHOW_LIMITED_SALE_AWARD holds "aSHowLimitedSaleAward", with a capital H that a caller
        /// must copy.
        /// </summary>
        public const string A_SHOW_LIMITED_SALE_AWARD = "aSHowLimitedSaleAward";
        /// <summary>
        /// The godring names pair by first letter. SELECT_UPGRADE_GODRING_WAY
        /// ("selectUpgradeGodRingWay") stands alone.
        /// </summary>
        public const string S_GODRING_INFO = "sGodRingInfo";
        public const string SELECT_UPGRADE_GODRING_WAY = "selectUpgradeGodRingWay";
        public const string S_UPGRADE_GODRING = "sUpgradeGodRing";
        public const string S_WEAR_GODRING = "sWearGodRing";
        public const string R_GODRING_INFO = "rGodRingInfo";
        public const string R_UPGRADE_GODRING = "rUpgradeGodRing";
        public const string R_WEAR_GODRING = "rWearGodRing";
        /// <summary>
        /// A_SHOW_CRIT_TIPS holds "aShowCastingMoreTips", which does not follow the member name's
        /// wording.
        /// </summary>
        public const string A_SHOW_CRIT_TIPS = "aShowCastingMoreTips";
        /// <summary>
        /// "sEnterRebateInfo" pairs with "rEnterRebateInfo". R_REBATESTATUS_INFO
        /// ("rRebateStatusInfo") has no S_ partner.
        /// </summary>
        public const string S_ENTERREBATE_INFO = "sEnterRebateInfo";
        public const string R_ENTERREBATE_INFO = "rEnterRebateInfo";
        public const string R_REBATESTATUS_INFO = "rRebateStatusInfo";
        /// <summary>
        /// S_GET_TREASURE_INFO ("sGetTreasureInfo") is separate from S_TREASURE_PANEL_INFO
        /// ("sTreasurePanelInfo") in the warehouse group.
        /// </summary>
        public const string S_GET_TREASURE_INFO = "sGetTreasureInfo";
        public const string S_REFURBISH_TREASURE = "sRefurbishTreasure";
        public const string S_BUY_TREASURE = "sBuyTreasure";
        public const string TREASUER_ICON_SHOW = "treasuerIconShow";
        public const string R_GET_TREASURE_INFO = "rGetTreasureInfo";
        public const string R_REFURBISH_TREASURE = "rRefurbishTreasure";
        public const string R_BUY_TREASURE = "rBuyTreasure";
        public const string R_REFURBISH_INFO = "rTreasureBuy";
        /// <summary>
        /// S_OPEN_PROPSALE holds "s_Open_PropSale", while R_OPEN_PROPSALE holds "rOpenPropSale".
        /// Swapping the first letter does not give the partner.
        /// </summary>
        public const string S_OPEN_PROPSALE = "s_Open_PropSale";
        public const string S_BUYTHINGS = "sBuyThings";
        public const string S_SELECTPAGE = "sSelectPage";
        public const string R_OPEN_PROPSALE = "rOpenPropSale";
        public const string R_BUYTHINGS = "rBuyThings";
        public const string R_SELECTPAGE = "rSelectPage";
        public const string PROPSALEICON_SHOW = "propsaleIconShow";
        /// <summary>
        /// The join, exit and rank requests have no R_ partners here. The two SET_ names follow.
        /// </summary>
        public const string S_JOIN_MOUNTAIN_KING = "sJoinMountainKing";
        public const string S_EXIT_MOUNTAIN_KING = "sExitMountainKing";
        public const string S_GET_MOUNTAIN_KING_RANK = "sGetMountainKingRank";
        public const string SET_MOUNTAIN_KING_RANKING_DATA = "setMountainKingRankingData";
        public const string SET_MOUNTAIN_KING_BUILD_DATA = "setMountainKingBuildData";
        /// <summary>
        /// The soul weapon group has six S_ and three R_ names. R_SOULWEAPON_SHOWMODEL holds
        /// "RSoulWeaponShowModel" with a capital R.
        /// </summary>
        public const string S_SOULWEAPON_INFO = "sSoulWeaponInfo";
        public const string S_SOULWEAPON_UPGRADE = "sSoulWeaponUpgrade";
        public const string S_SOULWEAPON_SKILL_UPGRADE = "sSoulWeaponSkillUpgrade";
        public const string S_SOULWEAPON_SKILL_INFO = "sSoulWeaponSkillInfo";
        public const string S_SOULWEAPON_SHOW_INFO = "sSoulWeaponShowInfo";
        public const string S_SOULWEAPON_SHOWMODEL = "sSoulWeaponShowModel";
        public const string R_SOULWEAPON_INFO = "rSoulWeaponInfo";
        public const string R_SOULWEAPON_SKILL_INFO = "rSoulWeaponSkillInfo";
        public const string R_SOULWEAPON_SHOWMODEL = "RSoulWeaponShowModel";
        /// <summary>
        /// The treasure hunt draws read "sDrawHuntOnce", "sDrawHuntTen" and "sDrawHuntFifty",
        /// separate from the warehouse draw values.
        /// </summary>
        public const string S_OPEN_TREASUREHUNT = "sOpenTreasureHunt";
        public const string S_DRAWHUNT_ONCE = "sDrawHuntOnce";
        public const string S_DRAWHUNT_TEN = "sDrawHuntTen";
        public const string S_DRAWHUNT_FIFTY = "sDrawHuntFifty";
        public const string S_TAKE_OUT_TREASUREHUNT_STOCK = "sTakeOutTreasureunt";
        public const string S_CLOSE_TREASUREHUNT = "sCloseTreasureHunt";
        /// <summary>
        /// The brave shop pairs are "sOpenBraveShop"/"rBraveShop" and
        /// "sBuyBraveShopItem"/"rBuyBraveShopItem". In the first pair more than the leading letter
        /// differs.
        /// </summary>
        public const string S_OPEN_BRAVE_SHOP = "sOpenBraveShop";
        public const string S_BUY_BRAVE_SHOP_ITEM = "sBuyBraveShopItem";
        public const string R_OPEN_TREASUREHUNT = "rOpenTreasureHunt";
        public const string R_TREASUREHUNT_RECORD = "rTreasureHuntRecord";
        public const string R_BRAVE_SHOP = "rBraveShop";
        public const string R_BUY_BRAVE_SHOP_ITEM = "rBuyBraveShopItem";
        /// <summary>
        /// S_TREASUREHUNT_STOCK_INFO ("sTreasureHuntStockInfo") and SORT_TREASUREHUNT_STOCK
        /// ("sortTreasureHuntStock") both start with s, though only one member has the S_ prefix.
        /// </summary>
        public const string S_TREASUREHUNT_STOCK_INFO = "sTreasureHuntStockInfo";
        public const string SORT_TREASUREHUNT_STOCK = "sortTreasureHuntStock";
        /// <summary>
        /// The bind gift info pair differs by first letter. S_DRAW_BINDGIFT has no R_ partner.
        /// </summary>
        public const string S_BINDGIFT_INFO = "sBindGiftInfo";
        public const string S_DRAW_BINDGIFT = "sDrawBindGift";
        public const string R_BINDGIFT_INFO = "rBindGiftInfo";
        public const string A_SHOW_BINDGIFT_ICON = "aShowBindGiftIcon";
        /// <summary>
        /// The recharge lucky group has four S_/R_ pairs, such as
        /// "sShowLuckyShop"/"rShowLuckyShop".
        /// </summary>
        public const string S_RECHARGELUCKY_INFO = "sRechargeLuckyInfo";
        public const string S_LUCKYPRIZE_INFO = "sLuckyPrizeInfo";
        public const string S_SHOW_LUCKY_SHOP = "sShowLuckyShop";
        public const string S_BUY_LUCKY_SHOP_ITEM = "sBuyLuckyShopItem";
        public const string R_RECHARGELUCKY_INFO = "rRechargeLuckyInfo";
        public const string R_LUCKYPRIZE_INFO = "rLuckyPrizeInfo";
        public const string R_SHOW_LUCKY_SHOP = "rShowLuckyShop";
        public const string R_BUY_LUCKY_SHOP_ITEM = "rBuyLuckyShopItem";
        public const string A_SHOW_RECHARGELUCKY_ICON = "aShowRechargeLuckyIcon";
        /// <summary>
        /// The fight soul names pair by first letter. SELECT_FIGHT_SOUL holds "sSelectFightSoul"
        /// despite having no S_ prefix.
        /// </summary>
        public const string S_FIGHT_SOUL_INFO = "sFightSoulInfo";
        public const string S_FIGHT_SOUL_REFINE = "sFightSoulRefine";
        public const string S_FIGHT_SOUL_UPGRADE = "sFightSoulUpgrade";
        public const string R_FIGHT_SOUL_INFO = "rFightSoulInfo";
        public const string R_FIGHT_SOUL_REFINE = "rFightSoulRefine";
        public const string R_FIGHT_SOUL_UPGRADE = "rFightSoulUpgrade";
        public const string SELECT_FIGHT_SOUL = "sSelectFightSoul";
        public const string REFRESH_FIGHT_SOUL_PANEL = "refreshFightSoulPanel";
        public const string REFRESH_FS_SELECT_STATE = "refreshFSSelectState";
        /// <summary>
        /// The instrument group has four S_/R_ pairs, for example
        /// "sInstrumentSmelt"/"rInstrumentSmelt".
        /// </summary>
        public const string S_INSTRUMENT_INFO = "sInstrumentInfo";
        public const string S_INSTRUMENT_SMELT = "sInstrumentSmelt";
        public const string S_INSTRUMENT_SEAL = "sInstrumentSeal";
        public const string S_INSTRUMENT_WEAR = "sInstrumentWear";
        public const string R_INSTRUMENT_INFO = "rInstrumentInfo";
        public const string R_INSTRUMENT_SMELT = "rInstrumentSmelt";
        public const string R_INSTRUMENT_SEAL = "rInstrumentSeal";
        public const string R_INSTRUMENT_WEAR = "rInstrumentWear";
        /// <summary>
        /// The instrument UI values start with capitals ("InstrumentSmeltInfo",
        /// "ShowInstrumentNew") and have no S_ or R_ form.
        /// </summary>
        public const string INSTRUMENT_SMELT_INFO = "InstrumentSmeltInfo";
        public const string INSTRUMENT_SEAL_INFO = "InstrumentSealInfo";
        public const string INSTRUMENT_SMELT_PUTIN = "InstrumentSmeltPutIn";
        public const string INSTRUMENT_SMELT_PUTOUT = "InstrumentSmeltPutOut";
        public const string SHOW_INSTRUMENT_TIPS = "ShowInstrumentTips";
        public const string SHOW_INSTRUMENT_NEW = "ShowInstrumentNew";
        //--------------------------------------------------------------------------------跨服天梯
        public const string S_SPAN_LADDER_INFO = "sSpanLadderInfo";
        /// <summary>
        /// The span ladder group has eight S_ names and eight R_ names that pair by first letter,
        /// for example "sSpanLadderMatch"/"rSpanLadderMatch".
        /// </summary>
        public const string S_SPAN_LADDER_MY_INFO = "sSpanLadderMyInfo";
        public const string S_SPAN_LADDER_AWARD = "sSpanLadderAward";
        public const string S_SPAN_LADDER_RANKING = "sSpanLadderRanking";
        public const string S_SPAN_LADDER_DRAW_AWARD = "sSpanLadderDrawAward";
        public const string S_SPAN_LADDER_MATCH = "sSpanLadderMatch";
        public const string S_SPAN_LADDER_CANCEL_MATCH = "sSpanLadderCancelMatch";
        public const string S_SPAN_LADDER_HISTORY = "sSpanLadderHistory";
        public const string R_SPAN_LADDER_INFO = "rSpanLadderInfo";
        public const string R_SPAN_LADDER_MY_INFO = "rSpanLadderMyInfo";
        public const string R_SPAN_LADDER_AWARD = "rSpanLadderAward";
        public const string R_SPAN_LADDER_RANKING = "rSpanLadderRanking";
        public const string R_SPAN_LADDER_DRAW_AWARD = "rSpanLadderDrawAward";
        public const string R_SPAN_LADDER_MATCH = "rSpanLadderMatch";
        public const string R_SPAN_LADDER_CANCEL_MATCH = "rSpanLadderCancelMatch";
        public const string R_SPAN_LADDER_HISTORY = "rSpanLadderHistory";
        /// <summary>
        /// The A_ ladder values ("aSpanLadderAward", "aSpanLadderResult") start with a lower-case
        /// a.
        /// </summary>
        public const string A_SPAN_LADDER_AWARD = "aSpanLadderAward";
        public const string A_SPAN_LADDER_RESULT = "aSpanLadderResult";
        /// <summary>
        /// SHOW_ and HIDE_SPAN_LADDER_FIGHT_PANEL are a show/hide pair of separate strings.
        /// </summary>
        public const string SHOW_SPAN_LADDER_FIGHT_PANEL = "showSpanLadderFightPanel";
        public const string HIDE_SPAN_LADDER_FIGHT_PANEL = "hideSpanLadderFightPanel";
        public const string UPDATE_SPAN_LADDER_FIGHT_INFO = "updateSpanLadderFightInfo";
        public const string SPAN_LADDER_FIGHT_FINISH = "spanLadderFightFinish";
        public const string SPAN_LADDER_MATCH_FAILED = "spanLadderMatchFailed";
        //--------------------------------------------------------------------------------翅膀幻化
        public const string S_GET_WING_ILLUSION_INFO = "sGetWingIllusion";
        /// <summary>
        /// The wing illusion names pair by first letter. S_GET_WING_PRICE ("sGetWingPrice") and
        /// R_GET_WING_PRO ("rGetWingPro") differ beyond the first letter.
        /// </summary>
        public const string S_UNLOCK_WING_APPEARANCE = "sUnlockWingAppearance";
        public const string S_SELECT_WING_ILLUSION = "sSelectWingIllusion";
        public const string S_RELIEVE_WING_ILLUSION = "sRelieveWingIllusion";
        public const string S_GET_WING_PRICE = "sGetWingPrice";
        public const string R_GET_WING_ILLUSION_INFO = "rGetWingIllusion";
        public const string R_UNLOCK_WING_APPEARANCE = "rUnlockWingAppearance";
        public const string R_SELECT_WING_ILLUSION = "rSelectWingIllusion";
        public const string R_RELIEVE_WING_ILLUSION = "rRelieveWingIllusion";
        public const string R_GET_WING_PRO = "rGetWingPro";
        /// <summary>
        /// LOOK_WING_ILLUSION_INFO ("LookWingIllusionInfo") starts with a capital L, the same style
        /// as the mount version.
        /// </summary>
        public const string LOOK_WING_ILLUSION_INFO = "LookWingIllusionInfo";
        public const string REFRESH_WING_ILLUSION_DATA = "refreshWingIllusiondata";
        //--------------------------------------------------------------------------------刮刮乐
        public const string S_GET_SCRATCHPRIZE_INFO = "sGetscratchPrizeInfo";
        /// <summary>
        /// S_GET_SCRATCHPRIZE_INFO holds "sGetscratchPrizeInfo" and R_GET_SCRATCHPRIZE_INFO holds
        /// "rGetScratchprizeInfo". Their inner capitals differ, so swapping the first letter does
        /// not give the partner.
        /// </summary>
        public const string S_SCRATCH_PRIZE = "sScratchPrize";
        public const string S_ALL_SCRATCH = "sAllScratch";
        /// <summary>
        /// S_CHANGE holds the short value "sChange", which is a prefix of "sChangeTalisman",
        /// "sChangeOath", "sChangePetName" and others. Only full equality keeps it apart from them.
        /// </summary>
        public const string S_CHANGE = "sChange";
        public const string S_PRIZE_PREVIEW = "rPrizeListPreview";
        public const string SCRATCHPRIZE_ICON_SHOW = "scratchPrizeIconShow";
        public const string R_GET_SCRATCHPRIZE_INFO = "rGetScratchprizeInfo";
        public const string R_SCRATCH_PRIZE = "rScratchPrize";
        public const string R_ALL_SCRATCH = "rAllScratch";
        public const string R_CHANGE = "rChange";
        public const string R_PRIZE_PREVIEW = "rPrizeListPreview";
        /// <summary>
        /// R_WINNING_INFO ("rWinningInfo") and R_GRATIS_TIEM ("rGratisTiem") have no S_ partners.
        /// </summary>
        public const string R_WINNING_INFO = "rWinningInfo";
        public const string R_GRATIS_TIEM = "rGratisTiem";
        //--------------------------------------------------------------------------------招财猫
        public const string S_MONEYCAT_INFO = "sMoneyCatInfo";
        /// <summary>
        /// The money cat info, slot and convert names pair by first letter.
        /// </summary>
        public const string S_MONEYCAT_SLOT = "sMoneyCatSlot";
        public const string S_MONEYCAT_CONVERT = "sMoneyCatConvert";
        public const string R_MONEYCAT_INFO = "rMoneyCatInfo";
        public const string R_MONEYCAT_CONVERT = "rMoneyCatConvert";
        public const string R_MONEYCAT_SLOT = "rMoneyCatSlot";
        /// <summary>
        /// The A_ money cat values start with a lower-case a. MONEYCAT_INIT_TWEENNUM holds
        /// "MoneyCatInitTweenNum" with a capital M.
        /// </summary>
        public const string A_SHOW_MONEYCAT_ICON = "aShowMoneyCatIcon";
        public const string A_SHOW_MONEYCAT_TIP = "aShowMoneyCatTip";
        public const string A_MONEYCAT_RECORD = "aMoneyCatRecord";
        public const string MONEYCAT_INIT_TWEENNUM = "MoneyCatInitTweenNum";
        /// <summary>
        /// The reset, evolution and choose-pets button names pair by first letter, for example
        /// "sResetBtn"/"rResetBtn".
        /// </summary>
        public const string S_RESET_BTN = "sResetBtn";
        public const string S_EVOLUTION_BTN = "sEvolutionBtn";
        public const string S_CHOOSE_PETS_BTN = "sChoosePetsBtn";
        public const string R_RESET_BTN = "rResetBtn";
        public const string R_EVOLUTION_BTN = "rEvolutionBtn";
        public const string R_CHOOSE_PETS_BTN = "rChoosePetsBtn";
        //--------------------------------------------------------------------------------会员俱乐部
        public const string S_MEMBER_CLUB_INFO = "sMemberClubInfo";
        /// <summary>
        /// The member club info pair is "sMemberClubInfo"/"rMemberClubInfo".
        /// </summary>
        public const string R_MEMBER_CLUB_INFO = "rMemberClubInfo";
        /// <summary>
        /// A_SHOW_CLUB_ICON holds "aShowMemberClubIcon". Its value carries the word "Member", which
        /// the member name leaves out.
        /// </summary>
        public const string A_SHOW_CLUB_ICON = "aShowMemberClubIcon";
    }
}
