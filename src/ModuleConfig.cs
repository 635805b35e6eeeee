/*
 * Maps string keys to window classes and creates each window lazily, through one shared registry
 * instance. Each dictionary value starts as a System.Type. getModule swaps it for the component it
 * attaches to a new GameObject, and removeModule swaps that component back to its type so the next
 * request builds a fresh window. theTotelOpenNumber walks the same dictionary and counts only
 * created windows whose isShow is true. getInstance builds the registry on first use, and reset
 * drops it so the next getInstance rebuilds every entry from its type. A second, static name list
 * is filled alongside the dictionary but is not read anywhere in this class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

/**
 * 模块化配置
 * 
 * 用法：ModuleConfig.getInstance().getModule("pack").show();
 * 
 */
public class ModuleConfig
{
    /// <summary>
    /// Shared registry returned by getInstance. The constructor sets it and reset clears it.
    /// </summary>
    private static ModuleConfig instance;
    /// <summary>
    /// Each value is in one of two states: a System.Type for a window not yet created, or the
    /// component created from that type. getModule and removeModule move an entry between these
    /// states. Keys are compared case-sensitively, so "Mall" and "mall" would be different entries.
    /// </summary>
    private Dictionary<string, object> moduleDic = new Dictionary<string, object>();
    /// <summary>
    /// Public and static, so it belongs to the class rather than to an instance. reset does not
    /// empty it, and every run of init appends the whole set of names again.
    /// </summary>
    public static List<string> otherOpenModule = new List<string>();

    /// <summary>
    /// The constructor is public, so calling it directly also replaces the shared instance that
    /// getInstance hands out.
    /// </summary>
    public ModuleConfig()
    {
        // The instance is assigned before init runs. If init throws, this partly filled registry
        // stays as the shared instance for later getInstance calls.
        instance = this;
        init();
    }

    /// <summary>
    /// Registers every key with its type. Dictionary.Add throws ArgumentException on a repeated
    /// key, so any new key must differ from all existing ones, or construction stops partway
    /// through this list.
    /// </summary>
    private void init()
    {
        // Only the type is stored here. No GameObject exists for a key until getModule is called
        // for it with b true.
        moduleDic.Add("pack", typeof(PackWindow));
        moduleDic.Add("packView", typeof(PackViewWindow));
        moduleDic.Add("cutePet", typeof(CutePetWindow));
        moduleDic.Add("otherPlayerInfo", typeof(OtherPlayerInfoWinodw));
        moduleDic.Add("vip", typeof(VipWindow));
        moduleDic.Add("skill", typeof(SkillWindow));
		moduleDic.Add("itemDetail", typeof(ItemDetailWindow));
		moduleDic.Add("flaunt", typeof(FlauntWindow));
		moduleDic.Add("shop",typeof(ShopWindow));
		moduleDic.Add("Mall",typeof(MallWindow));
        moduleDic.Add("playerInfo", typeof(PlayerInfoWindow));
		moduleDic.Add("equipintensify",typeof(IntensifyWindow));
		moduleDic.Add("equipupgrade",typeof(UpgradeEquipWindow));
		moduleDic.Add("EquipInlay",typeof(InlayWindow));
		moduleDic.Add("equipwash",typeof(EquipWashWindow));
		moduleDic.Add("EquipInherit",typeof(EquipInheritWindow));
		moduleDic.Add("EquipBind",typeof(BindWindow));
		moduleDic.Add ("auction",typeof(AuctionWindow));
		moduleDic.Add ("OnSaleWindow", typeof(OnSaleWindow));
		moduleDic.Add ("OnBuyWindow", typeof(OnBuyWindow));
        moduleDic.Add("achievement", typeof(AchievementWindow));
		moduleDic.Add("ranking",typeof(RankingWindow));
        moduleDic.Add("activity", typeof(ActivityWindow));
        moduleDic.Add("mail", typeof(MailWindow));
        moduleDic.Add("writeMail", typeof(WriteMailPane));
		moduleDic.Add("test",typeof(DebugWindow));
		moduleDic.Add ("friend", typeof(FriendWindow));
		moduleDic.Add("mapWorld",typeof(MapWorldWindow));
		moduleDic.Add("fashion",typeof(FashionWindow));
		moduleDic.Add("faction",typeof(FactionWindow));
		moduleDic.Add("factionShop",typeof(FactionShopWindow));
		moduleDic.Add("tipsWindow",typeof(TipsWindow));
		moduleDic.Add("fashionauto",typeof(AutoWindow));
		moduleDic.Add ("npcTalk", typeof(NpcTalkPopup));
		moduleDic.Add("fuBenList",typeof(FuBenListWindow));
		moduleDic.Add("titleauto",typeof(TitleWindow));
		moduleDic.Add ("divine", typeof(DivineWindow));
		moduleDic.Add ("fuBenTeam", typeof(FuBenTeamWindow));
		moduleDic.Add("fuBenRecruit",typeof(FuBenRecruitWindow));
        moduleDic.Add("fuBenRecruitAvatar", typeof(RecruitAvatarWindow));
		moduleDic.Add ("fuBenMopup", typeof(FuBenMopupWindow));
		moduleDic.Add ("fuBenZhanYao", typeof(FuBenZhanyaoWindow));
		moduleDic.Add ("divinenotice", typeof(DivineNoticeWindow));
		moduleDic.Add ("welfare", typeof(WelfareWindow));
		moduleDic.Add ("DailyTaskWindow",typeof(DailyTaskWindow));
		moduleDic.Add ("fubenCornucopia", typeof(CornucopiaWindow));
		moduleDic.Add ("factionListWindow", typeof(FactionListWindow));
		moduleDic.Add ("fubenDragonRoad", typeof(DragonRoadWindow));
		moduleDic.Add ("fubenOver", typeof(FuBenOverPopup));
		moduleDic.Add ("factionWarWindow", typeof(FactionWarWindow));
		moduleDic.Add("OnlineAwardWindow",typeof(OnlineAwardWindow));
		moduleDic.Add("factionDonate", typeof(FactionDonateWindow));
		moduleDic.Add("factionCreate", typeof(CreateFactionWindow));
		moduleDic.Add("introduceWindow", typeof(IntroduceWindow));
        moduleDic.Add("EatWindow", typeof(EatWindow));
		moduleDic.Add("SettingWindow", typeof(SettingWindow));
		moduleDic.Add("GiftBagDial", typeof(GiftBagDialWindow));
		moduleDic.Add ("LoginGiftWindow", typeof(LoginGiftWindow));
		moduleDic.Add ("mount", typeof(MountWindow));
		moduleDic.Add ("TipsPanel", typeof(TipsPanel));
		moduleDic.Add ("updateResourceBg", typeof(UpdateReBgWindow));
		moduleDic.Add ("customService", typeof(CustomServiceWin));
		moduleDic.Add ("FactionAutoAcceptWindow", typeof(FactionAutoAcceptWindow));
		moduleDic.Add ("area", typeof(AreaWindow));
		moduleDic.Add ("aiFuBen", typeof(AIFuBenWindow));
		moduleDic.Add ("aiFuBenRank", typeof(AIFuBenRankWindow));
		moduleDic.Add ("openServerActivity", typeof(OpenSAWindow));
		moduleDic.Add ("combineServerActivity", typeof(CombineSAWindow));
		moduleDic.Add ("spanServerActivity", typeof(SpanSAWindow));
		moduleDic.Add ("dailyServerActivity", typeof(DailySAWindow));
		moduleDic.Add ("festivalServerActivity", typeof(FestivalSAWindow));
		moduleDic.Add("limitedSale", typeof(LimitedSaleWindow));
		moduleDic.Add("FirstCharge", typeof(FirstChargeWindow));
		moduleDic.Add("PayWindow", typeof(PayWindow));
		moduleDic.Add ("DayRechargeWindow", typeof(DayRechargeWindow));
		moduleDic.Add ("numberInput", typeof(NumberInput));
		moduleDic.Add ("factionProtect", typeof(FactionProtectWindow));
		moduleDic.Add ("factionProtectRank", typeof(FactionProtectRank));
		moduleDic.Add ("shuShan", typeof(ShuShanWindow));
		moduleDic.Add("VendettaRecord", typeof(VendettaRecordWindow));
		moduleDic.Add("Training",typeof(TrainingWindow));
		moduleDic.Add("FECarInfoWindow", typeof(FECarInfoWindow));
		moduleDic.Add("EquipResolve", typeof(EquipResolveWindow));
		moduleDic.Add("LevelAward",typeof(LevelAwardWindow));
		moduleDic.Add("corFubenRank",typeof(FubenCorRankWindow));
		moduleDic.Add("friendPopUp", typeof(FriendPopup));
		moduleDic.Add("numberWheel",typeof(NumberWheel));
		moduleDic.Add("zhanYaoAward",typeof(ZhanyaoAwardWindow));
		moduleDic.Add("CompareWindow",typeof(CompareWindow));
		moduleDic.Add("fuBenFailWindow",typeof(FuBenFailWindow));
		moduleDic.Add("SacrificeWindow",typeof(SacrificeWindow));
		moduleDic.Add("SacrificeIntroPanel",typeof(SacrificeIntroPanel));
		moduleDic.Add("WealthyFromSkyWindow",typeof(WealthyFromSkyWindow));
		moduleDic.Add("TowardsWelkinWindow",typeof(TowardsWelkinWindow));
		moduleDic.Add("TowardsWelkinRankWin",typeof(TowardsWelkinRankWin));
		moduleDic.Add("greenFieldWindow",typeof(GreenFieldFubenWindow));
		moduleDic.Add ("factionExpressCarWindow", typeof(FECarWindow));
		moduleDic.Add ("factionExpressRankWindow", typeof(FERankWindow));
		moduleDic.Add ("wingWindow", typeof(WingWindow));
		moduleDic.Add ("wingIllusion", typeof(wingIllusionWindow));
		moduleDic.Add("FundWindow",typeof(FundWindow));
		moduleDic.Add ("accrualRechareWindow", typeof(AccrualRechargeWindow));
		moduleDic.Add ("panicBuying", typeof(PanicBuyingWindow));
		moduleDic.Add ("OPENBOX", typeof(OpenBoxWindow));
		moduleDic.Add ("OPEN_BOX_TIPS", typeof(OpenBoxTipsPanel));
		moduleDic.Add ("VipAndFashionOutDateWindow", typeof(VipAndFashionOutDateWindow));
		moduleDic.Add ("AllTaskDone", typeof(TaskDoneTip));
		moduleDic.Add("factionListPopup", typeof(FactionListPopup));
		moduleDic.Add("pointsshopwindow",typeof(PointsShopWindow));
		moduleDic.Add("WonderActivityWindow", typeof(WonderActivityWindow));
		moduleDic.Add ("TopWarRankWindow", typeof(TopWarRankWindow));
		moduleDic.Add("SelfDeliveryWindow", typeof(DeliveryCarWindow));
		moduleDic.Add("DeliveryAwardWindow", typeof(DeliveryAward));
		moduleDic.Add("CompoundWindow",typeof(CompoundWindow));
		moduleDic.Add("chooseTaskWindow",typeof(ChooseTaskWindow));
		moduleDic.Add("loopTaskWindow",typeof(LoopTaskWindow));
		moduleDic.Add("ChangeLifeWindow",typeof(ChangeLifeWindow));
		moduleDic.Add("BossMainWindow",typeof(BossMainWindow));
		moduleDic.Add("Warehouse",typeof(WarehouseWindow));
		moduleDic.Add("Treasure", typeof(TreasureWindow));
        moduleDic.Add("TreasureStock", typeof(TreasureStock));
        moduleDic.Add("TreasurePreview", typeof(TreasurePreview));
		moduleDic.Add("ChestOpenWindow", typeof(ChestOpenWindow));
		moduleDic.Add("chooseFlowerWindow",typeof(ChooseFlowerWindow));
		moduleDic.Add("flyUpWindow",typeof(FlyUpWindow));
		moduleDic.Add ("GodsentMarriageWindow", typeof(GodsentMarriageWindow));
		moduleDic.Add ("tipsmedician", typeof(NewBieTips));
		moduleDic.Add ("marriage", typeof(MarriageKeepsakeWindow));
		moduleDic.Add ("factionsiegeaction", typeof(FactionSiegeActionWindow));
		moduleDic.Add ("factionsiegestore", typeof(FactionSiegeStoreWindow));
		moduleDic.Add ("EquipToOrange", typeof(ToOrangeWindow));
		moduleDic.Add ("EquipToFine", typeof(ToFineWindow));
		moduleDic.Add ("EquipToGold", typeof(ToGoldWindow));
		moduleDic.Add ("FactionWarehouse", typeof(FactionWarehouse));
		moduleDic.Add ("Trade", typeof(TradeWindow));
		moduleDic.Add ("peakVS", typeof(PeakVSWindow));
		moduleDic.Add ("Sworn", typeof(SwornWindow));
		moduleDic.Add ("fubenBuyWindow", typeof(FubenBuyWindow));
		moduleDic.Add ("peakVsCreateTeam", typeof(PeakCreateTeamWindow));
		moduleDic.Add ("peakVsJoinTeam", typeof(PeakJoinTeamWindow));
		moduleDic.Add ("peakVsBid", typeof(PeakBidWindow));
		moduleDic.Add ("peakVsState", typeof(PeakVsStateWindow));
		moduleDic.Add ("peakVsRecord", typeof(PeakVsRecordWindow));
		moduleDic.Add ("peakVsMyBid", typeof(PeakVsMyBidWindow));
		moduleDic.Add ("peakVsRank", typeof(PeakVsRankWindow));
		moduleDic.Add ("peakVsCombatInfo", typeof(PeakVsCombatWindow));
		moduleDic.Add ("peakVsResult", typeof(PeakVsResultWindow));
		moduleDic.Add ("peakVsRequest", typeof(PeakVsRequestWindow));
		moduleDic.Add ("peakVsTeamInfo", typeof(PeakVsTeamInfoWindow));
		moduleDic.Add ("MagicTower", typeof(MagicTowerWindow));
		moduleDic.Add ("TalismanUpgrade", typeof(TalismanUpgradeWindow));
		moduleDic.Add ("TalismanSoul", typeof(TalismanSoulWindow));
		moduleDic.Add("ExtremeVIP",typeof(ExtremeVIPWindow));
		moduleDic.Add("UpdateFuse",typeof(PetFuseAddWindow));
		moduleDic.Add("UseEggFuse",typeof(PetFuseEggWindow));
		moduleDic.Add("GetSkillWindow",typeof(GetSkillWindow));
		moduleDic.Add("MountIllusion",typeof(MountIllusionWindow));
		moduleDic.Add("MixSkillWindow",typeof(MixSkillWindow));
		moduleDic.Add("AllSkillPanel",typeof(AllSkillPanel));
		moduleDic.Add("MixSkillPanel",typeof(MixSkillPanel));
		moduleDic.Add("MountEquip", typeof(MountEquipWindow));
		moduleDic.Add("MECompound",typeof(MECompoundWindow));
		moduleDic.Add("Artifact",typeof(ArtifactWindow));
		moduleDic.Add("FashionBox",typeof(FashionBoxWindow));
		moduleDic.Add("SpinPurchase",typeof(SpinPurchase));
		moduleDic.Add("SpinRecharge",typeof(SpinRecharge));
		moduleDic.Add("Hunter", typeof(HunterWindow));
		moduleDic.Add("HunterShop",typeof(HunterShopWindow));
		moduleDic.Add("HunterRank",typeof(HunterRankWindow));
		moduleDic.Add("HunterAward",typeof(HunterAwardWindow));
		moduleDic.Add("HonorShop",typeof(HonorShopWindow));
		moduleDic.Add("Masterpiece",typeof(MasterpieceWindow));
		moduleDic.Add("LoveGift",typeof(LoveGiftWindow));
		moduleDic.Add("DownloadGetGift",typeof(DownloadGetGiftWindow));
		moduleDic.Add("Heart",typeof(HeartWindow));
		moduleDic.Add ("factionVS", typeof(FactionVSWindow));
		moduleDic.Add ("FactionVsResult", typeof(FactionVsResultWindow));
		moduleDic.Add ("otherFactionInfo", typeof(OtherFactionInfoWindow));
		moduleDic.Add ("factionVsBid", typeof(FactionBidWindow));
		moduleDic.Add ("factionRaceResult", typeof(FactionRaceResultWindow));
		moduleDic.Add ("factionVsRecord", typeof(FactionVsRecordWindow));
		moduleDic.Add ("factionVsMyBid", typeof(FactionVsMyBidWindow));
		moduleDic.Add ("factionVsRank", typeof(FactionVsRankWindow));
		moduleDic.Add ("factionVsRank2", typeof(FactionVsRankWindow2));
		moduleDic.Add ("SpanRank", typeof(SpanRankWindow));
		moduleDic.Add("Spoor",typeof(SpoorWindow));
		moduleDic.Add("SpoorIllusion",typeof(SpoorIllusionWindow));
		moduleDic.Add("GodRing",typeof(GodRingWindow));
		moduleDic.Add("TreasurePavilion",typeof(TreasurePavilionWindow));
		moduleDic.Add("fubenFiveWindow",typeof(FiveElementsWindow));
		moduleDic.Add("MasterpieceTalent",typeof(MasterpieceTalent));
		moduleDic.Add("Rebate",typeof(RebateWindow));
		moduleDic.Add("MasterpieceSoul",typeof(MasterpieceSoulWindow));
		moduleDic.Add("PropSale",typeof(PropSaleWindow));
		moduleDic.Add("MedalShop",typeof(MedalShopWindow));
		moduleDic.Add("mountainKingWindow",typeof(MountainKingWindow));
		moduleDic.Add("SoulWeapon",typeof(SoulWeaponWindow));
		moduleDic.Add("TreasureHunt",typeof(TreasureHuntWindow));
		moduleDic.Add("TreasureHuntPreview",typeof(TreasureHuntPreview));
		moduleDic.Add("TreasureHuntStock",typeof(TreasureHuntStock));
		moduleDic.Add("BraveShop",typeof(BraveShopWindow));
		moduleDic.Add("BindGift",typeof(BindGiftWindow));
		moduleDic.Add("RechargeLucky",typeof(RechargeLuckyWindow));
		moduleDic.Add("LuckyShop",typeof(LuckyShopWindow));
		moduleDic.Add("FightSoul",typeof(FightSoulWindow));
		moduleDic.Add("MagicAppliances",typeof(InstrumentWindow));
		moduleDic.Add("InstrumentSmelt",typeof(InstrumentSmeltWindow));
		moduleDic.Add("InstrumentSeal",typeof(InstrumentSealWindow));
		moduleDic.Add("PiFeng",typeof(PiFengWindow));
		moduleDic.Add("PiFengCarving",typeof(CarvingWindow));
		moduleDic.Add("SpanLadder",typeof(SpanLadderWindow));
		moduleDic.Add("scratchCard",typeof(scratchCardWindow));
		moduleDic.Add ("prizeListPreview", typeof(prizeListPreviewWindow));
		moduleDic.Add("QuartetTaskWindow",typeof(QuartetTaskWindow));
		moduleDic.Add ("MoneyCat", typeof(MoneyCatWindow));
		moduleDic.Add("PetEvolution",typeof(petsEvolutionWindow));
		moduleDic.Add("choosePetWindow",typeof(choosePetWindow));
		moduleDic.Add("memberClub",typeof(memberClubWindow));

		// These names need not be dictionary keys. "myAlert" and "readMail" have no entry above,
		// and "CreateFactionWindow" is added twice because a List keeps duplicates. Lookups
		// against this list are case-sensitive as well, so "menuPopUpList" and "MenuPopUpList"
		// count as two different names.
		otherOpenModule.Add("factionListWindow");
		otherOpenModule.Add("factionShop");
		otherOpenModule.Add("OtherFactionListWindow");
		otherOpenModule.Add("FactionSkillWindow");
		otherOpenModule.Add("FactionDonateWindow");
		otherOpenModule.Add("RewardCorWindow");
		otherOpenModule.Add("CreateFactionWindow");
		otherOpenModule.Add("MenuPopUpList");
		otherOpenModule.Add("TreasureMapWindow");
		otherOpenModule.Add("FactionFightWindow");
		otherOpenModule.Add("FactionHegemontRankWindow");
		otherOpenModule.Add("CreateFactionWindow");
		otherOpenModule.Add("factionDonate");
		otherOpenModule.Add("factionCreate");
		otherOpenModule.Add("introduceWindow");
		otherOpenModule.Add("ExchangeWindow");
		otherOpenModule.Add("PlayerDeadWindow");
		otherOpenModule.Add("fubenFail");
		otherOpenModule.Add("FactionFightingWindow");
		otherOpenModule.Add("ShopBuyWindow");
		otherOpenModule.Add("EquipVolumeWashWindow");
		otherOpenModule.Add("OnSaleWindow");
		otherOpenModule.Add("OnBuyWindow");
		otherOpenModule.Add("MyAuctionWindow");
		otherOpenModule.Add("OnContinueWindow");
		otherOpenModule.Add("MallBuyWindow");
		otherOpenModule.Add("MallPresentWindow");
		otherOpenModule.Add("myAlert");
		otherOpenModule.Add("itemDetail");
		otherOpenModule.Add("menuPopUpList");
		otherOpenModule.Add("writeMail");
		otherOpenModule.Add("packView");
		otherOpenModule.Add("friendPopUp");
		otherOpenModule.Add("readMail");
		otherOpenModule.Add("otherPlayerInfo");
		otherOpenModule.Add("numberWheel");
		otherOpenModule.Add("flaunt");
		otherOpenModule.Add("shop");
		otherOpenModule.Add("SacrificeIntroPanel");
		otherOpenModule.Add("NoMoreTipsWindow");
		otherOpenModule.Add("tipsWindow");
		otherOpenModule.Add("fashionauto");
    }

    /// <summary>
    /// Returns the window for a key, creating it when b is true and the entry is still a type. With
    /// b false, an uncreated entry comes back as null, so b false only fetches a window that
    /// already exists. An unknown key throws KeyNotFoundException from the dictionary indexer
    /// instead of returning null.
    /// </summary>
    public Popup getModule(string name, bool b = true)
    {
        // b is tested first, so with b false the entry is never type-checked. The indexer on the
        // return line still throws for a missing key.
        if (b&&moduleDic[name] is System.Type)
        {
            // Each window gets its own new GameObject, which Unity names "New GameObject" by
            // default. The added component then replaces the type in the dictionary, so later
            // calls return this same instance instead of creating another.
            GameObject windowObject = new GameObject();
            moduleDic[name] = windowObject.AddComponent(moduleDic[name] as System.Type);
        }
        // The as cast yields null when the entry is still a type, or when the stored component
        // does not derive from Popup.
        return moduleDic[name] as Popup;
    }

    /// <summary>
    /// Turns a created window back into its type, so the next getModule call with b true builds a
    /// new one. Unknown keys are ignored, and entries that are already types are left as they are.
    /// </summary>
    public void removeModule(string name) {
        if (moduleDic.ContainsKey(name))
        {
            if (moduleDic[name] is Popup)
            { 
                // GetType returns the component's runtime type, which is the type AddComponent was
                // given. The entry therefore returns to its registered value, and the key stays in
                // the dictionary rather than being removed.
                moduleDic[name] = (moduleDic[name] as Popup).GetType();
            }
        }
    }

	/// <summary>
	/// Counts windows that exist and report isShow as true. Entries still held as types are skipped
	/// and are not created by this check. Example: with "pack" created and shown, "vip" created but
	/// hidden, and "shop" never requested, the loop counts only "pack" and returns 1.
	/// </summary>
	public int theTotelOpenNumber() {
		ICollection keys = moduleDic.Keys;
		int i = 0;
		// Values can be read by key inside this loop because the dictionary is only read here and
		// never modified during enumeration.
		foreach(string k in keys){
			if (moduleDic[k] is Popup){
				if (((Popup)moduleDic[k]).isShow){
					i ++;
				}
			}
		}
		keys = null;
		return i;
	} 
    /// <summary>
    /// Clears only the shared reference. Windows created so far are not touched here. The next
    /// getInstance runs the constructor and init again, which rebuilds moduleDic from types and
    /// appends to otherOpenModule once more.
    /// </summary>
    public void reset()
    {
        instance = null;
    }
    /// <summary>
    /// Creates the registry on the first call and again after reset. The constructor has already
    /// stored itself in instance, so the assignment here stores the same object.
    /// </summary>
    public static ModuleConfig getInstance()
    {
        if (instance == null) instance = new ModuleConfig();
        return instance;
    }
}
