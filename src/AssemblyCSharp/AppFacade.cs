/*
 * Serves as the client's single PureMVC facade. getInstance lazily creates one AppFacade and
 * caches it, and the InitializeController override fills the controller with a table that maps
 * notification name strings to command types, one block per feature. After that, sending any of
 * those names makes the controller run the mapped command; startUp sends the first one. The
 * overridden RegisterMediator, RegisterCommand and RegisterProxy remove an existing entry under
 * the same name before delegating to the base, so when one notification name appears in two
 * blocks, the block registered later handles it. reset drops the cached instance and its core
 * references so the next getInstance builds a fresh facade.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Extends the PureMVC Facade with its own cached instance and replace-on-register behaviour;
	/// the notification-to-command table is built in InitializeController below.
	/// </summary>
	public class AppFacade : Facade
	{
		/// <summary>
		/// Holds the shared facade returned by getInstance; null before the first call and again
		/// after reset.
		/// </summary>
		private static AppFacade _instance;

		/// <summary>
		/// The body is empty, so any setup comes from the base Facade constructor. An instance made
		/// here directly is not stored in _instance; only the one created through getInstance is
		/// the shared one.
		/// </summary>
		public AppFacade ()
		{
		}

		/// <summary>
		/// Returns the cached facade, constructing it on the first call or on the first call after
		/// reset; until reset runs, every later call returns that same object.
		/// </summary>
		public static AppFacade getInstance ()
		{
			if (_instance == null) {
				// Construction goes through the PureMVC base, whose initialization calls the
				// InitializeController override, so this first call is where the whole command
				// table gets registered.
				_instance = new AppFacade ();
			}
			return _instance;
		}

		/// <summary>
		/// Drops the facade so that a later getInstance builds a new one. It only clears references
		/// held by this object and does not itself unregister any commands, mediators or proxies.
		/// </summary>
		public static void reset ()
		{
			if (_instance != null) {
				// After these three fields are nulled, the old instance must not be used for
				// registration, because the register overrides below dereference m_controller,
				// m_model and m_view and would throw NullReferenceException.
				_instance.m_controller = null;
				_instance.m_model = null;
				_instance.m_view = null;
				// Clearing the cache last means the next getInstance call constructs a new
				// AppFacade and reruns its initialization, including InitializeController.
				_instance = null;
			}
		}

		/**
		 * 启动程序
		 */

		public void startUp ()
		{
			// Sends "startUp" with no body. InitializeController maps that name to StartUpCommand,
			// so this has an effect only after the table exists, which getInstance guarantees by
			// constructing the facade first.
			SendNotification ("startUp");
		}

		/// <summary>
		/// Replaces an earlier mediator instead of keeping it. If one is already registered under
		/// the same MediatorName it is removed, then the new one is registered through the base.
		/// For example, registering two mediators with the same name in turn leaves only the
		/// second. m_view must be non-null here.
		/// </summary>
		public override void RegisterMediator (IMediator mediator)
		{
			if (this.m_view.HasMediator (mediator.MediatorName)) {
				m_view.RemoveMediator (mediator.MediatorName);
			}
			base.RegisterMediator (mediator);
		}

		/// <summary>
		/// Applies the same replace rule to commands: an existing mapping for notificationName is
		/// removed before the new type is registered, so the last registration of a name decides
		/// which command runs. The table below relies on this where a name appears in two blocks.
		/// Calling it with a name that has no mapping skips the removal and just registers.
		/// </summary>
		public override void RegisterCommand (string notificationName, Type commandType)
		{
			if (this.m_controller.HasCommand (notificationName)) {
				m_controller.RemoveCommand (notificationName);
			}
			base.RegisterCommand (notificationName, commandType);
		}

		/// <summary>
		/// Proxies follow the same rule keyed by ProxyName, so a second proxy with the same name
		/// replaces the first in the model.
		/// </summary>
		public override void RegisterProxy (IProxy proxy)
		{
			if (this.m_model.HasProxy (proxy.ProxyName)) {
				this.m_model.RemoveProxy (proxy.ProxyName);
			}
			base.RegisterProxy (proxy);
		}

		/// <summary>
		/// Maps one command type to several notification names. Only commandClassRef.GetType() is
		/// used, so the instance passed in is neither stored nor executed here. Each name goes
		/// through the overridden RegisterCommand in array order, so a repeated name is simply
		/// re-mapped to the same type. An empty list registers nothing and never touches
		/// commandClassRef.
		/// </summary>
		public void registerMultiCommand (SimpleCommand commandClassRef, params string[] notificationName)
		{
			foreach (string _notificationName in notificationName) {
				// GetType returns the runtime type, so passing an instance of a derived class maps
				// the derived class, not the declared parameter type SimpleCommand.
				RegisterCommand (_notificationName, commandClassRef.GetType ());
			}
		}

		/// <summary>
		/// Counterpart to registerMultiCommand that needs no command argument, because mappings are
		/// keyed by notification name alone; each listed name is removed in order.
		/// </summary>
		public void removeMultiCommand (params string[] notificationName)
		{
			foreach (string _notificationName in notificationName) {
				RemoveCommand (_notificationName);
			}
		}

		/// <summary>
		/// Builds the notification-to-command table. Names are matched as exact, case-sensitive
		/// strings, so every spelling here must stay identical to the string its sender uses; for
		/// example sGetoffEquip and sGetOffEquip are separate keys. Block order matters only where
		/// a name is registered twice, because the later block wins.
		/// </summary>
		protected override void InitializeController ()
		{
			// Must run before any registration below: the RegisterCommand override calls
			// m_controller.HasCommand, and the base initializer is what sets up the controller.
			base.InitializeController ();

			// These three are mapped one by one with RegisterCommand; "startUp" is the name the
			// startUp method sends.
			RegisterCommand ("startUp", typeof(StartUpCommand));
			RegisterCommand ("menuOpen", typeof(MenuOpenCommand));
			RegisterCommand ("sceneEnter", typeof(SceneEnterCommand));
		
			// Each block creates one command object only so registerMultiCommand can take its
			// type, then lists the names that type handles. A command type mapped to many names
			// receives each of those notifications, so any per-name behaviour has to come from the
			// notification it is handed. The chat block has nine names, including sUnifHsitoryMsg
			// and sPrivHsitoryMsg, spelled as their senders use them.
			ChatCommand _chatCmd = new ChatCommand ();
			registerMultiCommand (_chatCmd, 
			                      "sSendMsgPublic",
			                      "sSendMsgPrivate",
			                      "sUnifHsitoryMsg",
			                      "sPrivHsitoryMsg",
			                      "sSendFlaunt",
			                      "sGetFlauntInfo",
			                      "sSendHorn",
			                      "sBuyHorn",
			                      "sVoiceMsg");

			// The task block maps 21 names. Routing does not depend on a leading "s": updateTask
			// and dramaTaskFinish are matched exactly like the others.
			TaskCommand _taskCmd = new TaskCommand ();
			registerMultiCommand (_taskCmd,
			                      "updateTask",
			                      "sTaskList",
			                      "sNpcTaskList",
			                      "sAcceptTask",
			                      "sAbandonTask",
			                      "sDeliverTask",
			                      "dramaTaskFinish",
			                      "sFastFinish",
			                      "sLoopTaskState",
			                      "sLoopTaskInfo",
			                      "sTrialTaskInfo",
			                      "sRefreshStar",
			                      "sTaskFinishAll",
			                      "sTrialFinishAll",
			                      "sChatTask",
			                      "sOpenAuctionTask",
			                      "sQuartetTaskState",
			                      "sQuartetTaskInfo",
			                      "sUseQuartetMapGood",
			                      "sDigQuartetMap",
			                      "sOpenQuartetChest");

			// Six mail names route to MailCommand, covering listing, detail, attachment claims,
			// deletion and sending.
			MailCommand _MailCmd = new MailCommand ();
			registerMultiCommand (_MailCmd,
			                      "sMailList",
			                      "sMailDetailInfo",
			                      "sSubmitAttachment",
			                      "sSubmitAllAttachment",
			                      "sDeleteMail",
			                      "sSendMail");

			// changeSkillPos has no "s" prefix but routes to SkillCommand like the other three
			// skill names.
			SkillCommand _SkillCmd = new SkillCommand ();
			registerMultiCommand (_SkillCmd,
			                      "sSkillList",
			                      "changeSkillPos",
			                      "sSkillUpgrade",
			                      "sChangeSkillScheme");

			// sGetFashion and sUseFashion are mapped to VipCommand here, not to FashionCommand
			// further down; the two sets of names do not overlap.
			VipCommand _VipCmd = new VipCommand ();
			registerMultiCommand (_VipCmd,
			                      "sVipInfo",
			                      "sGetGifts",
			                      "sBuyVipCard",
			                      "sGetFashion",
			                      "sUseFashion",
			                      "sGetVipPrice");

			// Of this block's 36 names, S_PANEL_MONEY is later registered again by the
			// MountCommand block, which replaces this mapping, so while the blocks stay in this
			// order CutePetcommand keeps only 35. sGetPetLIst is a key in its exact casing.
			CutePetcommand _CutePetCmd = new CutePetcommand ();
			registerMultiCommand (_CutePetCmd,
			                      "sGetPetInfo", 
			                      "sGetPetLIst", 
			                      "sChangePetName", 
			                      "sFreePetLife", 
			                      "sFightOrSitePet", 
			                      "sPromotoPetGrowUp", 
			                      "sGetPetSoul", 
			                      "sUpdatePetSoul", 
			                      "sGetPetGrowUp", 
			                      "sGetPetSkillList", 
			                      "sRealizePetSkill", 
			                      "sGetPetSkillPackList", 
			                      "sLockPetSkill", 
			                      "sFuseAllSkill", 
			                      "sAddPetSkillList", 
			                      "sEatPetSkillList", 
			                      "sAddPetSkillPack", 
			                      "sEatPetSkillPack", 
			                      "sListEatList", 
			                      "sMovePetSkillPack", 
			                      "sMovePetSkillList", 
			                      "sFusePet", 
			                      "sPetMove", 
			                      "sPetSkillEat", 
			                      "sEatPetSkill",
			                      "S_PANEL_MONEY",
			                      "sFuseAdd",
			                      "sFuseBuy",
			                      "sSendProtect",
			                      "sDeleteSkill",
			                      "sAddSkill",
			                      "sCreateSkill",
			                      "sGetLuck",
			                      "sChoosePetSkill",
			                      "sMixBook",
			                      "sPetEggFuse");

			// sGetoffEquip here differs in case from sGetOffEquip in the mount equipment block, so
			// both mappings exist side by side. The UpdateBodyEquipList and UpdateBodyEquip names
			// also route to PlayerInfoCommand.
			PlayerInfoCommand _PlayerInfoCmd = new PlayerInfoCommand ();
			registerMultiCommand (_PlayerInfoCmd,
			                      "sGetPlayerPropertyInfo",
			                      "sGetonEquip",
			                      "sGetoffEquip",
			                      "sEquipDetail",
			                      "UpdateBodyEquipList",
			                      "UpdateBodyEquip",
			                      "sBattleMode",
			                      "sGetPlayerRandomName",
			                      "sSlaughter");

			// S_PANEL_MONEY was already mapped to CutePetcommand above. RegisterCommand removes
			// that mapping before adding this one, so MountCommand handles it. Moving this block
			// above the pet block would reverse the result.
			MountCommand _MountCmd = new MountCommand ();
			registerMultiCommand (_MountCmd,
			                      "sGetMountInfo",
			                      "sMountEvolution",
			                      "sSitonMount",
			                      "sGetOffMount",
			                      "sChooseMount",
			                      "S_PANEL_MONEY",
			                      "sGetMounIllusion",
			                      "sUnlockMountAppearance",
			                      "sSelectMountIllusion",
			                      "sRelieveMountIllusion");

			// Two names route to IntensifyCommand: one for the info request and one for the
			// action.
			IntensifyCommand _IntensifyCmd = new IntensifyCommand ();
			registerMultiCommand (_IntensifyCmd,
			                      "sGetIntensifyEquipInfo",
			                      "sIntensifyEquip");
			
			// The upper-case S_REFINE_EQUIP is mapped here alongside the three upgrade names.
			UpgradeEquipCommand _UpgradeEquipCmd = new UpgradeEquipCommand ();
			registerMultiCommand (_UpgradeEquipCmd,
			                      "sGetUpgradeEquipInfo",
			                      "sUpgradeEquip",
			                      "sExUpgradeEquip",
			                      "S_REFINE_EQUIP");
			
			// ToOrangeCommand, ToFineCommand and ToGoldCommand each get a single name;
			// registerMultiCommand behaves the same with one name as with many.
			ToOrangeCommand _ToOrangeCmd = new ToOrangeCommand ();
			registerMultiCommand (_ToOrangeCmd,    
			                      "s_ToOrange");

			ToFineCommand _ToFineCmd = new ToFineCommand ();
			registerMultiCommand (_ToFineCmd,    
			                      "s_ToFine");

			ToGoldCommand _ToGoldCmd = new ToGoldCommand ();
			registerMultiCommand (_ToGoldCmd,    
			                      "s_ToGold");	

			// sEquipBind routes to EquipResolveCommand along with s_ResolveEquip.
			EquipResolveCommand _EquipResolveCmd = new EquipResolveCommand ();
			registerMultiCommand (_EquipResolveCmd,
			                      "s_ResolveEquip",
			                      "sEquipBind");

			// The variable is named _JewelCmd but holds an InlayCommand, and InlayCommand is the
			// type that gets mapped.
			InlayCommand _JewelCmd = new InlayCommand ();
			registerMultiCommand (_JewelCmd,
			                      "sAddJewel",
			                      "sReplaceJewel",
			                      "sRemoveJewel");

			// Wash info, wash and save each route to EquipWashCommand, which therefore sees the
			// whole sequence.
			EquipWashCommand _EquipWashCmd = new EquipWashCommand ();
			registerMultiCommand (_EquipWashCmd,
			                      "sEquipWashInfo",
			                      "sEquipWash",
			                      "sEquipWashSave");

			// A single name, mapped through the same multi-name helper.
			EquipInheritCommand _EquipInheritCmd = new EquipInheritCommand ();
			registerMultiCommand (_EquipInheritCmd, "sEquipInherit");

			// sFactionSiegeBuy is handled by ShopCommand, not by either faction siege block
			// further down.
			ShopCommand _ShopCmd = new ShopCommand ();
			registerMultiCommand (_ShopCmd, 
			                      "sGetShopInfo", 
			                      "sShopBuy", 
			                      "sBuyback", 
			                      "sBuybackList", 
			                      "sGetNpcShopInfo", 
			                      "sBuyNpcShopItem", 
			                      "sFactionSiegeBuy",
			                      "sShopItemPrice");

			// Four mall names, including sBuyFashionDirectly.
			MallCommand _MallCmd = new MallCommand ();
			registerMultiCommand (_MallCmd, 
			                      "sGetMallInfo", 
			                      "sMallPresent", 
			                      "sMallBuy", 
			                      "sBuyFashionDirectly");

			// Achievement info and award requests share one command.
			AchievementCommand _AchievementCmd = new AchievementCommand ();
			registerMultiCommand (_AchievementCmd, "sGetAchievementInfo", "sGetAchievementAward");

			// Online award info and claim share one command.
			OnlineAwardCommand _OnlineAwardCmd = new OnlineAwardCommand ();
			registerMultiCommand (_OnlineAwardCmd, "sGetOnlineAwardInfo", "sGetOnlineAward");

			// s_GetTowardsWelikinQulify is listed twice. On the second pass RegisterCommand
			// removes the mapping it just made and registers the same type again, so the result is
			// the same as listing it once.
			ActivityCommand _ActivityCmd = new ActivityCommand ();
			registerMultiCommand (_ActivityCmd, 
			                      "sGetActivityListInfo", 
			                      "sGetActivityInfo", 
			                      "sClickActivity",
			                      "s_GetTowardsWelikinQulify",
			                      "sExtremeVIP",
			                      "s_GetTowardsWelikinQulify");

			// Eight faction-fighting names route to FactionFightingCommand, a type separate from
			// FactionCommand, FactionWarCommand and FactionVSCommand.
			FactionFightingCommand _FFCmd = new FactionFightingCommand ();
			registerMultiCommand (_FFCmd, 
			                      "sRegisterFactionFighting", 
			                      "sEnterFactionFighting", 
			                      "sGetFactionFightingAward", 
			                      "sGetFactionFightingPlayerList", 
			                      "sGetFactionFightingFactionList", 
			                      "sOpenFactionFightingWindow", 
			                      "sCloseFactionFightingWindow", 
			                      "sGetFactionFightingState");

			// Eight auction names, from search to bulk retrieval with sGetBackAllAuctionItem.
			AuctionCommand _AuctionCmd = new AuctionCommand ();
			registerMultiCommand (_AuctionCmd, 
			                      "sAuctionSearchInfo", 
			                      "sAuctionOnSale", 
			                      "sAuctionOnBuy", 
			                      "sMyAuctionInfo",
			                      "sGetBackAuctionItem", 
			                      "sContinueAuctionItem", 
			                      "sGetLastAuctionPrice",
			                      "sGetBackAllAuctionItem");

			// The 14 pack names include UpdatePackList and UpdatePackItem, plus
			// sChangeRoleNameByCard, which is routed here.
			PackCommand _PackCmd = new PackCommand ();
			registerMultiCommand (_PackCmd, 
			                      "sGetPackInfo", 
			                      "sGetPackCellOpenInfo", 
			                      "sOpenPackCell", 
			                      "sPackSort", 
			                      "sUsePackItem", 
			                      "sSellItem", 
			                      "sDropPackItem", 
			                      "UpdatePackList",
			                      "sSaleAllItem", 
			                      "UpdatePackItem",
			                      "sGetDailInfo",
			                      "sUseDail",
			                      "sChangeRoleNameByCard",
			                      "sOpenPackItemTips");

			// sFubenApplyToTeam and sFubenInviteToTeam route to FriendCommand. They are distinct
			// from sApplyToTeam and sInviteToTeam in the team block, so the friend and team flows
			// do not take each other's mappings.
			FriendCommand _FriendCmd = new FriendCommand ();
			registerMultiCommand (_FriendCmd,
			                      "sFindFriend",
			                      "sLookFriendInfo",
			                      "sDelBlack",
			                      "sDelFriend",
			                      "sAddFriendToList",
			                      "sGoodFriendInfo",
			                      "sNearInfo",
			                      "sBlackInfo",
			                      "sFoesInfo",
			                      "sFubenApplyToTeam",
			                      "sFubenInviteToTeam",
			                      "sFriendPushInfo",
			                      "sGoToFoe",
			                      "sSendAuto",
			                      "sSendPower",
			                      "sGetAuto");

			// Two names, for another player's info and for their pet and mount info.
			otherPlayerInfoCommand _OtherPlayerInfoCmd = new otherPlayerInfoCommand ();
			registerMultiCommand (_OtherPlayerInfoCmd, "sGetOtherInfo","sOtherPetMountInfo");
			// rFashionInfo starts with "r" but is matched like any other key. The title names
			// sGetTitleInfo through sGetOneTitle are also handled by FashionCommand.
			FashionCommand _FashionCmd = new FashionCommand ();
			registerMultiCommand (_FashionCmd,
			                      "rFashionInfo",
			                      "sSaveFashion",
			                      "updateSingleItem",
			                      "sChangeFashionToForever",
			                      "sGetTitleInfo",
			                      "sChooseTitle",
			                      "sDropTitle",
			                      "sGetOneTitle",
			                      "sDressOffFashion",
			                      "sGetFashionPrice");
			// Three login gift names: check, obtain and get.
			LoginGiftCommand _LoginGiftCmd = new LoginGiftCommand ();
			registerMultiCommand (_LoginGiftCmd,
			                      "sIsHaveLoginGift",
			                      "sObtainLoginGift",
			                      "sGetLoginGift");
			// Three names covering entry, boss info and vendetta records.
			ShuShanCommand _ShushanCmd = new ShuShanCommand ();
			registerMultiCommand (_ShushanCmd,
			                      "sEnterShushan",
			                      "sGetShushanBossInfo",
			                      "sGetVendettaRecordInfo");

			// The faction block maps 45 names. s_FECarPosition here and s_FECarPositionInfo in the
			// FECar block are different keys, so each stays with its own command. sServerTime is
			// also routed to FactionCommand.
			FactionCommand _FactionCmd = new FactionCommand ();
			registerMultiCommand (_FactionCmd, 
			                      "sFactionList", 
			                      "sJoinInFaction", 
			                      "sCancelJoinInFaction", 
			                      "sCreateFaction", 
			                      "sExitFaction", 
			                      "sEditFactionIntro", 
			                      "sFactionDonate", 
			                      "sGetFactionShopInfo", 
			                      "sExchangeFactionShop",
			                      "sFactionSkill", 
			                      "sLearnFactionSkill", 
			                      "sMemberManager", 
			                      "sMyFactionInfo", 
			                      "sfactionPostMan",
			                      "sfactionChangeToLeager", 
			                      "sLeaveFaction", 
			                      "sFactionLog", 
			                      "sFactionAudit", 
			                      "sAcceptFactionAudit", 
			                      "sRejectFactionAudit", 
			                      "sHasFaction", 
			                      "sEnterFactionBorFire", 
			                      "sJoinFightFaction", 
			                      "sAddFightFactionHit", 
			                      "sExitFactionFight", 
			                      "sUseTreasureMapGood", 
			                      "sFinishTreasureMap", 
			                      "sSelectedTreasure", 
			                      "sServerTime", 
			                      "sEnterFactionGuard", 
			                      "sSalaryFaction", 
			                      "sDonateLeft", 
			                      "sFactionAccept", 
			                      "sJoinFightFactionQuan", 
			                      "sFactionProtectWinInfo", 
			                      "sOpenFactionProtect", 
			                      "sEnterFactionProtect", 
			                      "sFactionProtectRank", 
			                      "s_FERankInfo", 
			                      "sRecruitFaction", 
			                      "sRenameFaction", 
			                      "sCrystal_FactionList",
			                      "sEnterOtherFaction",
			                      "sIsSameFaction",
			                      "s_FECarPosition");

			// The 12 divine names include sGetPkInfo and sOpenPk, which route here rather than to
			// any PvP block.
			DivineCommand _DivineCmd = new DivineCommand ();
			registerMultiCommand (_DivineCmd, 
			                      "sDivineInfo", 
			                      "sDivineDetailInfo", 
			                      "sDivineOnce", 
			                      "sDivineAll", 
			                      "sDivineAndRefresh",
			                      "sDivineOpenPanel", 
			                      "sDivineClosePanel", 
			                      "sGetAwardRecord",
			                      "sGetPkInfo",
			                      "sOpenPk",
			                      "sGetDivineMode",
			                      "sGetUnusualInfo"
			                      );
			// Six scene and world-map names, including main-city entry and exit.
			MapWorldCommand _MapWorldCommand = new MapWorldCommand ();
			registerMultiCommand (_MapWorldCommand, 
			                      "sSceneChange",
			                      "sGetScene",
			                      "sTransferToSpecialPosition",
			                      "sTransferNewBie",
			                      "sLeaveMainCity",
			                      "sEnterMainCity");
			
			// Two ranking names; sSetRankingModel is mapped alongside sGetRankList.
			RankingCommand _RankingCommand = new RankingCommand ();
			registerMultiCommand (_RankingCommand, "sGetRankList","sSetRankingModel");

			// S_TEAM_APPLYIN, sMiniMapClose and sMiniMapOpen route to TeamCommand together with
			// the eight team management names.
			TeamCommand _TeamCommand = new TeamCommand ();
			registerMultiCommand (_TeamCommand, 
			                      "sTeamInfo", 
			                      "sCreateTeam", 
			                      "sChangeToLeager", 
			                      "sTeamOut", 
			                      "sExitTeam",
			                      "sInviteToTeam", 
			                      "sApplyToTeam", 
			                      "sJoinTeam", 
			                      "S_TEAM_APPLYIN",
			                      "sMiniMapClose",
			                      "sMiniMapOpen");

			// sGetActivityAward is registered again by the ServingActivityCommand block below,
			// which takes it over, so WelfareCommand keeps the other nine names only.
			WelfareCommand _Welfare = new WelfareCommand ();
			registerMultiCommand (_Welfare, 
			                      "sGetWelfareItems", 
			                      "sGetWelfare", 
			                      "sGetWelfareIndex", 
			                      "sGetActivityData", 
			                      "sGetActivityAward", 
			                      "sGetAllExpRestoreInfo",
			                      "sGetOneExpRestore", 
			                      "sGetAllExpRestore",
			                      "sGetGiftPackList",
			                    "sGetGiftByCode");
			// FuBenCommand gets the largest block, with 63 names. Pairs such as sMopupFuben and
			// sFubenMopup, or sFubenMopupMoney and sFubenMoneyMopup, are separate keys that both
			// point to this command. sMountainKingEnter is handled here, while the other
			// mountain-king names go to MountainKingCommand.
			FuBenCommand _Fuben = new FuBenCommand ();
			registerMultiCommand (_Fuben, 
			                      "sFubenNewbie", 
			                      "sExchallengeFuben", 
			                      "sMopupFuben", 
			                      "sFubenInfo", 
			                      "sFubenStart", 
			                      "sFubenPause", 
			                      "sFubenExit", 
			                      "sFubenRankData", 
			                      "sExitNewbie", 
			                      "sPlayerJump", 
			                      "sPlayerSlide", 
			                      "sFubenZhanyao", 
			                      "sTurnCard", 
			                      "sFubenChapter", 
			                      "sFubenMopupInfo", 
			                      "sFubenMopupAward",
			                      "sFubenMopup",
			                      "sFubenFastMopup",
			                      "sFubenOverMopup",
			                      "sFubenTeamInfo", 
			                      "sFubenResponseTeam",
			                      "sFubenPrepare",
			                      "sFubenAvatarList", 
			                      "sFubenRecruit", 
			                      "sFubenDissolve", 
			                      "sFubenTeamFriend", 
			                      "sFubenMopupStop", 
			                      "sFubenTime",
			                      "sFubenFastTime",
			                      "sFubenMopupMoney", 
			                      "sFubenMoneyMopup", 
			                      "sFubenRecruitAll", 
			                      "sFubenSwitch", 
			                      "sFubenInto", 
			                      "sFubenTeamInfo2",
			                      "sMopupLeftTimes",
			                      "sFubenLeftTimes",
			                      "sFubenZhenFa",
			                      "sTeamerCloseWindow",
			                      "sPlayerJumpOver",
			                      "sStartFuben",
			                      "sFubenBuyUse",
			                      "sFubenReveiveInfo",
			                      "sFubenList",
			                      "sRecruitNewbie",
			                      "sFubenAddTimes",
			                      "sDramaFubenStart",
			                      "sDramaFubenStep",
			                      "sZhayaoAwardInfo",
			                      "sGetZhanyaoAward",
			                      "sEnterFieldFuben",
			                      "sNewBieFubenFight",
			                      "sBossLastHit",
			                      "sBuyFubenTime",
			                      "sBuyFubenStrength",
			                      "sKillPeople",
			                      "sSendMaterial",
			                      "sEnterFourXiang",
			                      "sFiveSelectPropeety",
			                      "sFiveFubenStart",
			                      "sMountainKingEnter",
			                      "sGetQuartetBuff",
			                      "sFaeriesIsland");

			// Six cornucopia names, covering the game flow through rewards and ranking.
			CornucopiaCommand _CornucopiaCommand = new CornucopiaCommand ();
			registerMultiCommand (_CornucopiaCommand, 
			                      "sChooseCor", 
			                      "sBeginGameCor", 
			                      "sCorResult", 
			                      "sEnterGameCor", 
			                      "sRewardCor",
			                      "sCorRank");

			// Five dragon road names, including cooldown clearing.
			DragonRoadCommand _DragonRoadCommand = new DragonRoadCommand ();
			registerMultiCommand (_DragonRoadCommand, 
			                      "sBeginDragonRoad", 
			                      "sEnterDragonRoad", 
			                      "sDragonBoatDice", 
			                      "sGetWardDragonroad",
			                      "sClearCoolTimeRoad");
			
			// Three hegemony names: rank, enter and full ranking.
			HegemontCommand _HegemontCommand = new HegemontCommand ();
			registerMultiCommand (_HegemontCommand, 
			                      "sRankHegemont", 
			                      "sEnterHegemont", 
			                      "sHegemontAllRank");
			
			// World boss entry is this command's only name.
			WorldBossCommand _WorldBossCommand = new WorldBossCommand ();
			registerMultiCommand (_WorldBossCommand, 
			                      "sEnterWorldBoss");

			// Five faction war names, including sGetInstanceRankingData and sRequestInfoFirstTime.
			FactionWarCommand _FactionWarCommand = new FactionWarCommand ();
			registerMultiCommand (_FactionWarCommand,
			                      "sJoinFactionWar",
			                      "sExitFactionWar",
			                      "sGetFactionWarRank",
			                      "sGetInstanceRankingData",
			                      "sRequestInfoFirstTime");

			// Eight names, including DRLIconHandle and ignoreTipsItem, which lack the usual prefix
			// but route the same way.
			MainWinCommand _MainWinCommand = new MainWinCommand ();
			registerMultiCommand (_MainWinCommand, 
			                      "sTipIconinfo", 
			                      "sClickTipIcon", 
			                      "ignoreTipsItem", 
			                      "sResourceRewardState", 
			                      "sResourceRewardGet",
			                      "s_buff",
			                      "DRLIconHandle",
			                      "sGetOpenedModules");

			// Settings, announcements, including S_GET_ANNOUNCE_REWARD, and the hooking names all
			// share SettingCommand.
			SettingCommand _SettingCommand = new SettingCommand ();
			registerMultiCommand (_SettingCommand, 
			                      "sSettingInfo", 
			                      "sEditSetting", 
			                      "sGetAnnouncement",
			                      "S_GET_ANNOUNCE_REWARD",
			                      "sHookingInfo", 
			                      "sEditHookingInfo", 
			                      "sStartHooking", 
			                      "sStopHooking");

			// Six feedback names: open, reply, submit, read, delete and assess.
			CustomServiceCommand _CustomServiceCommand = new CustomServiceCommand ();
			registerMultiCommand (_CustomServiceCommand, 
			                      "sOpenFeedBack", 
			                      "sOpenReply", 
			                      "sSubmitFb", 
			                      "sReadReply", 
			                      "sDelReply", 
			                      "sAssess");

			// Seven area names, including the cooldown request.
			AreaCommand _AreaCommand = new AreaCommand ();
			registerMultiCommand (_AreaCommand, 
			                      "sGetAreaInfo", 
			                      "sGetAreaTimeMoney", 
			                      "sGetAreaTime", 
			                      "sFightArea", 
			                      "sAreaReward", 
			                      "sCloseArea",
			                      "sGetAreaCoolTime");

			// Registered after the welfare block, so its sGetActivityAward mapping replaces
			// WelfareCommand's. askFlower and sDrawLimitedSale are also routed here.
			ServingActivityCommand _ServingActivityCommand = new ServingActivityCommand ();
			registerMultiCommand (_ServingActivityCommand,
			                      "sPanicInfo",
			                      "sPanicBuy",
			                      "sGetServerFlag",
			                      "sOpenActivity",
			                      "sGetActivityAward",
			                      "sGetActivityPanelInfo",
			                      "askFlower",
			                      "sDrawLimitedSale");

			// First charge info and award claim.
			FirstChargeCommand _FirstChargeCommand = new FirstChargeCommand ();
			registerMultiCommand (_FirstChargeCommand, "sGetChargeInfo", "sGetChargeAward");

			// DRSGetRewardInfo, DRSGetReward and DRRGetReward are three distinct keys that go to
			// one command, together with sAccrualRecharge.
			DayRechargeCommand _DayRechargeCommand = new DayRechargeCommand ();
			registerMultiCommand (_DayRechargeCommand, 
			                      "DRSGetRewardInfo", 
			                      "DRSGetReward", 
			                      "DRRGetReward",
			                      "sAccrualRecharge");
			
			// Level award info and claim, both with the s_ prefix.
			LevelAwardCommand _LevelAwardCommand = new LevelAwardCommand ();
			registerMultiCommand (_LevelAwardCommand, "s_GetLvAwardInfo", "s_GetLvAward");
			
			// SGetDailyTaskInfo and SGetDailyTaskReward begin with a capital S, and the match is
			// case-sensitive.
			DailyTaskCommand _DailyTaskCommand = new DailyTaskCommand ();
			registerMultiCommand (_DailyTaskCommand, "SGetDailyTaskInfo", "SGetDailyTaskReward");
			
			// Two sacrifice request names.
			SacrificeCommand _SacrificeCommand = new SacrificeCommand ();
			registerMultiCommand (_SacrificeCommand, "sSacrificeBallInfoReq", "sSacrificeResultInfoReq");

			// Wealthy info and close.
			WealthyFromSkyCommand _WealthyFromSkyCommand = new WealthyFromSkyCommand ();
			registerMultiCommand (_WealthyFromSkyCommand, "s_GetWealthyInfo", "s_CloseWealthy");

			// AI dungeon info and single-run requests; ranking and rewards go to the next block.
			AIFuBenCommand _AIFuBenCommand = new AIFuBenCommand ();
			registerMultiCommand (_AIFuBenCommand, "S_AIFUBEN_INFO", "S_AIFUBEN_SINGLE");
			
			// The rank-data and reward names for the AI dungeon have their own command type.
			AIFuBenRankCommand _AIFuBenRankCommand = new AIFuBenRankCommand ();
			registerMultiCommand (_AIFuBenRankCommand, "S_AIFUBEN_RANKDATA", "S_AIFUBEN_REWARD");

			// Five names, from vote panel info to watching.
			TowardsWelkinCommand _TowardsWelkinCommand = new TowardsWelkinCommand ();
			registerMultiCommand (_TowardsWelkinCommand,
			                      "s_GetVotePanelInfo",
			                      "s_EnterTowardsWelkin",
			                      "s_Vote",
			                      "s_GetWelkinRankInfo",
			                      "s_AskWatch");

			// s_FECarPositionInfo lives here, separate from the faction block's s_FECarPosition.
			FECarCommand _FECarCommand = new FECarCommand ();
			registerMultiCommand (_FECarCommand, 
			                      "s_FECarInfo",
			                      "s_FEChooseCar",
			                      "s_FECarPositionInfo",
			                      "s_FactionExpressEnter");

			// Seven wing names, including the illusion set, which mirrors the mount illusion names
			// but with different keys.
			WingCommand _WingCommand = new WingCommand ();
			registerMultiCommand(_WingCommand,
			                     "S_GetWingInfo",
			                     "S_LvlUpWing",
			                     "S_ChangeWing",
			                     "sGetWingIllusion",
			                     "sUnlockWingAppearance",
			                     "sSelectWingIllusion",
			                     "sRelieveWingIllusion");

			// Buy, award and information requests for the fund.
			FundCommand _FundCommand = new FundCommand ();
			registerMultiCommand (_FundCommand, 
			                      "S_FundBuy", 
			                      "S_FundGetAward", 
			                      "S_FundInformation");

			// Six open-box names, among them two rank variants and a multi-reward name.
			OpenBoxCommond _OpenBoxCommond = new OpenBoxCommond ();
			registerMultiCommand (_OpenBoxCommond, 
			                      "S_OPENBOX_INFO", 
			                      "S_OPENBOX_REWARD", 
			                      "S_OPENBOX_REWARD2", 
			                      "S_OPENBOX_RANK_S", 
			                      "S_OPENBOX_RANK_C",
			                     "S_OPENBOX_MULTIREWARD");

			// S_GetWonderAcitvityAward is a key in this exact spelling.
			WonderActivityCommand _WonderActivityCommand = new WonderActivityCommand ();
			registerMultiCommand (_WonderActivityCommand, "S_GetWonderActivityInfo", "S_GetWonderAcitvityAward");

			// Enter, info, rank and exit for the top war.
			TopWarCommand _TopWarCommand = new TopWarCommand ();
			registerMultiCommand (_TopWarCommand, "sEnterTopWar", "sGetTopWarInfo", "sGetTopWarRank", "sExitTopWar");

			// Three delivery names, including the car chooser window.
			DeliveryCommand _DeliveryCommand = new DeliveryCommand ();
			registerMultiCommand (_DeliveryCommand, "sEnterSelfDelivery", "s_StartDelivery", "s_OpenCarChooseWin");

			// Compound info and compound action.
			CompoundCommand _CompoundCommand = new CompoundCommand ();
			registerMultiCommand (_CompoundCommand, "sGetCompoundInfo", "sCompoundItem");

			// Five names: change-life entry and action, exchange entry and action, and sQuickBuy.
			ChangeLifeCommand _ChangeLifeCommand = new ChangeLifeCommand ();
			registerMultiCommand (_ChangeLifeCommand, "sEnterChangeLife", "sDoChangeLife", "sEnterExchange", "sDoExchange", "sQuickBuy");

			// sEnterScene here is a different key from sceneEnter at the top of the table.
			BossCommand _BossCommand = new BossCommand ();
			registerMultiCommand (_BossCommand, "sBossData", "sEnterBossPage", "sRefreshPage", "sEnterScene", "sCreatePanel", "sOwnerPanel");

			// Five warehouse names; the variable is named _WarehousetCommand but holds a
			// WarehouseCommand.
			WarehouseCommand _WarehousetCommand = new WarehouseCommand ();
			registerMultiCommand (_WarehousetCommand, "sWarehouseInfo", "sPutInWarehouse", "sSortWarehouse", "sEnableWarehouse", "sTakeOutWarehouse");

			// Ten treasure names, including the once, ten and fifty draw variants and stock
			// retrieval.
			TreasureCommand _TreasureCommand = new TreasureCommand ();
			registerMultiCommand (_TreasureCommand, "sTreasureRecord", "sTreasurePanelInfo", "sDrawOnce", "sDrawTenTimes", "sOpenTreasure", "sCloseTreasure", "sFreeDraw", "sTreasureStockInfo", "sDrawFiftyTimes", "sTakeOutTreasureStock");

			// Fly-up info and action.
			FlyUpCommand _FlyUpCommand = new FlyUpCommand ();
			registerMultiCommand (_FlyUpCommand, "sFlyUpInfo", "sFlyUp");

			// Four marriage names, from flowers to the request type.
			MarryCommand _MarryCommand = new MarryCommand ();
			registerMultiCommand (_MarryCommand, "sGiveFlower", "sRequestMarry", "sResponseMarry", "sRequestMarryType");

			// Five training names routed to TrainingCommand.
			TrainingCommand _TrainingCommand = new TrainingCommand ();
			registerMultiCommand (_TrainingCommand, "sDirect", "sYungong", "sShougong", "sXianqiExchange", "sTrainingInfo");

			// Siege store info is this command's only name; buying is mapped to ShopCommand above.
			FactionSiegeStoreCommand _FactionSiegeStoreCommand = new FactionSiegeStoreCommand ();
			registerMultiCommand (_FactionSiegeStoreCommand, "sGetFactionSiegeStoreInfo");

			// rRespectStatu is routed here with the four siege action names.
			FactionSiegeActionCommand _FactionSiegeCommand = new FactionSiegeActionCommand ();
			registerMultiCommand (_FactionSiegeCommand, "sEnterFactionSiege", "sGetFactionSiegeActiveInfo", "sGetFactionSiegeApply", "sProclaimSiege", "rRespectStatu");

			// Four keepsake and marriage-state names.
			MarriageKeepsakeCommand _MarriageKeepsakeCommand = new MarriageKeepsakeCommand ();
			registerMultiCommand (_MarriageKeepsakeCommand, "sJieYuanInfo", "sDivorce", "sUpgradeKeepsake", "sMendMarry");
			
			// Nine faction warehouse names, separate from the personal warehouse names above.
			FactionWarehouseCommand _FactionWarehouseCmd = new FactionWarehouseCommand ();
			registerMultiCommand (_FactionWarehouseCmd, "sGetFactionWarehouseInfo", "sGetAskForGoodsList", "sSortFactionWarehouse", "sPutInFactionWarehouse", "sTakeOutFactionWarehouse", "sApplyGoods", "sGetFactionWarehouseRecords", "sOpenFactionWarehouse", "sCloseFactionWarehouse");

			// Seven trade names covering the request, put, take, lock, apply and cancel steps.
			TradeCommand _Trade = new TradeCommand ();
			registerMultiCommand (_Trade, "sRequestTrade","sRespondTradeRequest","sPutInTrade","sTakeOutTrade","sLockTrade","sApplyTrade","sCancelTrade");
			
			// Eight sworn-brotherhood names, including the mission panel and award.
			SwornCommand _Sworn = new SwornCommand ();
			registerMultiCommand (_Sworn, "sSworn","sOpenSwornPanel","sChangeOath","sGiveWine","sPartCompany","sEasyFormTeam","sOpenSwornMissionPanel","sDrawSwornMissionAward");
		
			// sFuBenTeam, with a capital B, is distinct from the sFubenTeam... names in the FuBen
			// block.
			MagicTowerCommand _MagicTowerCommand = new MagicTowerCommand ();
			registerMultiCommand (_MagicTowerCommand, "sGetWindowInfo","sFuBenTeam","sSavePeople");

			// sChangeTalisman is mapped here, but the next block registers it again and takes it
			// over.
			TalismanUpgradeCommand _TalismanUpgradeCommand = new TalismanUpgradeCommand ();
			registerMultiCommand (_TalismanUpgradeCommand, "sGetTalismanUpgradeInfo","sActivityTalismanUpgrade","sUpgradeTalisman","sChangeTalisman");
			
			// Registered after the upgrade block, so sChangeTalisman now runs TalismanSoulCommand
			// instead of TalismanUpgradeCommand.
			TalismanSoulCommand _TalismanSoulCommand = new TalismanSoulCommand ();
			registerMultiCommand (_TalismanSoulCommand, "sGetTalismanSoulInfo","sActivityTalismanSoul","sSoulTalisman","sChangeTalisman");

			// The variable is named _PvpLeagueCommand but holds a PeakVSCommand; its 23 names
			// include rPeakResponseRequest.
			PeakVSCommand _PvpLeagueCommand = new PeakVSCommand ();
			registerMultiCommand (_PvpLeagueCommand, 
			                      "sPeakEnroll", 
			                      "sPeakEnter", 
			                      "sPeakCreateTeam",   
			                      "sPeakTeamInfo",
			                      "sPeakMyTeamInfo",
			                      "sPeakTeamList", 
			                      "sPeakJoinTeam", 
			                      "sPeakRequestList", 
			                      "rPeakResponseRequest", 
			                      "sPeakAssignTeamer", 
			                      "sPeakKickedTeam", 
			                      "sPeakDivisionInfo",                       
			                      "sPeakInvite",
			                      "sPeakResponseInvite",
			                      "sPeakDissolutionTeam",
			                      "sPeakExitTeam",
			                      "sPeakBid",
			                      "sPeakMyBidInfo",
			                      "sPeakCombatResult",
			                      "sPeakMyRecord",
			                      "sPeakVsSchemeList",
			                      "sPeakWorthRank",
			                      "sPeakBidList"
			                      );

			// These faction names are distinct from the Peak ones, for example sFactionBid versus
			// sPeakBid, so the two PvP commands do not override each other.
			FactionVSCommand _FactionVSCommand = new FactionVSCommand ();
			registerMultiCommand (_FactionVSCommand, 
			                      "sOtherFactionInfo", 
			                      "sFactionMyBidInfo", 
			                      "sFactionVSEnter", 
			                      "sFactionScoreRank", 
			                      "sFactionBid", 
			                      "sFactionVsSchemeList", 
			                      "sFactionWorthRank", 
			                      "sFactionMyRecord",
			                      "sFactionOccupyRes");
			
			// sGetOffEquip here and sGetoffEquip in the player info block differ only in case, so
			// both mappings are kept.
			MountEquipCommand _MountEquipCommand = new MountEquipCommand ();
			registerMultiCommand (_MountEquipCommand, "sMountEquipPanelInfo", 
			                                          "sPutUpEquip",
			                                          "sGetOffEquip",
			                                          "sEquipCompound",
			                                          "updateMountEquipList");

			// artifactCanActivate routes here with the artifact info and fragment names.
			ArtifactCommand _ArtifactCommand = new ArtifactCommand ();
			registerMultiCommand (_ArtifactCommand,"sGetArtifactInfo",
			                                       "sUserArtifactFragment",
			                                       "sSetAutoUseFragment",
			                                       "artifactCanActivate");

			// Three fashion box names: box info, show and choose.
			FashionBoxCommand _FashionBoxCommand = new FashionBoxCommand ();
			registerMultiCommand (_FashionBoxCommand,"sGetBoxInfo",
			                                         "sShowFashion",                                 
			                                         "sChooseFashion");

			// Three lucky spin names, including closing the window.
			LuckySpinCommand _LuckySpinCommand = new LuckySpinCommand ();
			registerMultiCommand (_LuckySpinCommand,"sGetSpinInfo",
			                                        "sLottery",                                  
			                                         "sCloseSpinWindow");

			// Five masterpiece names, including talent drug use.
			MasterpieceCommand _MasterpieceCommand = new MasterpieceCommand ();
			registerMultiCommand (_MasterpieceCommand,"sMasterPieceInfo",
			                                         "sUpgradeMasterpiece",
			                                         "sWearMasterpiece",
			                                         "sUseTalentDrug",
			                                         "sMasterpieceSoul");

			// Four cloak names: info, upgrade, wear and carving.
			PiFengCommand _PifengCommand = new PiFengCommand ();
			registerMultiCommand (_PifengCommand,"sPiFengInfo",
			                                         "sUpgradePiFeng",
			                                         "sWearPiFeng",
			                                         "sPifengCarving");

			// Four hunter names: entry, shop listing, shop purchase and ranking.
			HunterCommand _HunterCommand = new HunterCommand ();
			registerMultiCommand (_HunterCommand,"sEnterHunter",
			                                         "sGetHunterShop",
			                                         "sBuyHunterShop",
			                                     "sGetHunterRank");
			
			// Love gift info and draw.
			LoveGiftCommand _LoveGiftCommand = new LoveGiftCommand ();
			registerMultiCommand (_LoveGiftCommand,"sLoveGiftInfo",
			                                     "sDrawLoveGift");
			
			// One name for the game box gift.
			DownloadGetGiftCommand _DownloadGetGiftCommand = new DownloadGetGiftCommand ();
			registerMultiCommand (_DownloadGetGiftCommand,"sGetGameBox");
			
			// Four heart and heart-skill names.
			HeartCommand _HeartCommand = new HeartCommand ();
			registerMultiCommand (_HeartCommand,"sHeartInfo","sHeartSkillInfo","sUpgradeHeart","sUpgradeHeartSkill");
			
			// Span rank info and span activity info.
			SpanRankCommand _SpanRankCommand = new SpanRankCommand ();
			registerMultiCommand (_SpanRankCommand,"sSpanRankInfo","sSpanActivityInfo");

			// Five spoor names, including illusion selection.
			SpoorCommand _SpoorCommand = new SpoorCommand ();
			registerMultiCommand (_SpoorCommand, "sUpgradeSpoor", "sWearSpoor", "sSetSpoorIllusion", "sSpoorInfo", "sSpoorIllusionInfo");
			
			// selectUpgradeGodRingWay lacks a leading "s" but is matched like the rest.
			GodRingCommand _GodRingCommand = new GodRingCommand ();
			registerMultiCommand (_GodRingCommand, "sGodRingInfo", "selectUpgradeGodRingWay", "sUpgradeGodRing", "sWearGodRing");
			
			// Three names: treasure info, refresh and purchase.
			TreasureGeCommand _TreasureGeCommand = new TreasureGeCommand ();
			registerMultiCommand (_TreasureGeCommand, "sGetTreasureInfo", "sRefurbishTreasure", "sBuyTreasure");
			
			// A single rebate entry name.
			RebateCommand _RebateCommand = new RebateCommand ();
			registerMultiCommand (_RebateCommand, "sEnterRebateInfo");
			
			// s_Open_PropSale plus buy and page selection.
			PropSaleCommand _PropSaleCommand = new PropSaleCommand ();
			registerMultiCommand (_PropSaleCommand, "s_Open_PropSale", "sBuyThings", "sSelectPage");

			// Exit, rank and build data; entry is mapped to FuBenCommand.
			MountainKingCommand _MountainKingCommand = new MountainKingCommand ();
			registerMultiCommand (_MountainKingCommand,"sExitMountainKing", "sGetMountainKingRank", "setMountainKingBuildData");
			
			// Six soul weapon names, covering info, upgrades and display.
			SoulWeaponCommand _SoulWeaponCommand = new SoulWeaponCommand ();
			registerMultiCommand (_SoulWeaponCommand, "sSoulWeaponInfo", "sSoulWeaponSkillInfo", "sSoulWeaponUpgrade", "sSoulWeaponSkillUpgrade", "sSoulWeaponShowInfo", "sSoulWeaponShowModel");
			
			// Nine names, including sTakeOutTreasureunt in that exact spelling and the brave shop
			// pair.
			TreasureHuntCommand _TreasureHuntCommand = new TreasureHuntCommand ();
			registerMultiCommand (_TreasureHuntCommand, "sOpenTreasureHunt", "sDrawHuntOnce", "sDrawHuntTen", "sDrawHuntFifty", 
			                                            "sTakeOutTreasureunt", "sCloseTreasureHunt", "sOpenBraveShop", 
				"sBuyBraveShopItem", "sTreasureHuntStockInfo");
				
			// Bind gift info and draw.
			BindGiftCommand _BindGiftCommand = new BindGiftCommand ();
			registerMultiCommand (_BindGiftCommand,"sBindGiftInfo","sDrawBindGift");
			
			// Four recharge lucky names, including its shop.
			RechargeLuckyCommand _RechargeLuckyCommand = new RechargeLuckyCommand ();
			registerMultiCommand (_RechargeLuckyCommand, "sRechargeLuckyInfo", "sLuckyPrizeInfo", "sShowLuckyShop", "sBuyLuckyShopItem");
			
			// ShowInstrumentNew has no prefix and routes here with the four instrument actions.
			InstrumentCommand _InstrumentCommand = new InstrumentCommand ();
			registerMultiCommand (_InstrumentCommand, "sInstrumentInfo", 
			                      "sInstrumentSmelt", 
			                      "sInstrumentSeal", 
			                      "sInstrumentWear", 
			                      "ShowInstrumentNew");

			// Three fight soul names: info, refine and upgrade.
			FightSoulCommand _FightSoulCommand = new FightSoulCommand ();
			registerMultiCommand (_FightSoulCommand,"sFightSoulInfo",
			                      "sFightSoulRefine",
			                      "sFightSoulUpgrade");

			// Eight span ladder names, from info through match, cancel and history.
			SpanLadderCommand _SpanLadderCommand = new SpanLadderCommand ();
			registerMultiCommand (_SpanLadderCommand,"sSpanLadderInfo",
			                      "sSpanLadderMyInfo",
			                      "sSpanLadderAward",
			                      "sSpanLadderRanking",
			                      "sSpanLadderDrawAward",
			                      "sSpanLadderMatch",
			                      "sSpanLadderCancelMatch",
			                      "sSpanLadderHistory");

			// The five names include rPrizeListPreview and the short key sChange, which appears in
			// no other block.
			scratchCardCommand _scratchCardCommand = new scratchCardCommand();
			registerMultiCommand(_scratchCardCommand,
			                     "rPrizeListPreview",
			                     "sGetscratchPrizeInfo",
			                     "sScratchPrize",
			                     "sAllScratch",
			                     "sChange");

			// Money cat info, convert and slot.
			MoneyCatCommand _cat = new MoneyCatCommand ();
			registerMultiCommand (_cat,"sMoneyCatInfo",
			                      "sMoneyCatConvert",
			                      "sMoneyCatSlot");

			// Last block registered, so none of its three names can be taken over by a later
			// registration in this method.
			petsEvolutionCommand _petEpoCmd = new petsEvolutionCommand ();
			registerMultiCommand (_petEpoCmd,"sResetBtn",
			                      "sEvolutionBtn",
			                      "sChoosePetsBtn");
		}
	}
}
