/*
 * PackUtil is a lazily created singleton that turns the use of a pack item into the right action:
 * equipping, wearing an instrument, opening a horn window, drinking a potion under a group
 * cooldown, jumping to a feature window chosen by the item's winIndex, or sending a plain use
 * request. useThing is the entry point. It stores the item in data, and it sets batchVo for
 * multi-count items, which setItemInPut reads later. Static helpers turn server protobuf items
 * into EquipVO objects with wash, super-attribute and suit data, suggest stronger gear, confirm
 * main-city travel, revive with an item and cache the prop config. Most actions go out as named
 * notifications through AppFacade, carrying a Hashtable or a ModuleParam.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class PackUtil 
{
	public static int packImageWidth = 70;
	public static int packImageHeight = 70;
	public static int packBgSize = 78;
	public static int packBgWidth = 70;
	public static int packBgHeight = 70;
	/// <summary>Cell type 12: a click on the icon shows the item's detail.</summary>
	public const int PACK_CELL_TYPE_12 = 12;
	public CoolDownImage equipCoolDownImage;
	public GameObject equipEffect;
	public bool isEquipeffectShow = false;
	/// <summary>
	/// Backing field for getInstance; it stays null until the first call.
	/// </summary>
	private static PackUtil instance;
	/// <summary>
	/// Set to true just before an item opens a pet or shop window; nothing in this class sets it
	/// back to false, so it stays true until other code clears it.
	/// </summary>
	public static bool isPackUse;
	/// <summary>
	/// Sub-panel chosen by OpenFashion: 0, 1 or 2 for winIndex 1400, 1401 and 1402.
	/// </summary>
	public static int fashionPanelIndex;
	/// <summary>
	/// Shop tab set before the coexisting shop window opens: ShopConfig.DRUG for winIndex 8100 and
	/// ShopConfig.INTENSIFY for 8200.
	/// </summary>
	public static string shopIndex;
	public int packListIndex = 0;
	public int openPackPage = -1;
	public int initPageIndex = 1;
	public enum PackDepth{
		zero = 0,
		one = 1,
		two = 2,
		three = 3,
		four = 4,
		five = 5,
		six = 6,
	}
	/// <summary>
	/// These LanUtil lookups run during static initialization, the first time PackUtil is touched,
	/// so LanUtil must be ready by then.
	/// </summary>
	private static string pet_lvl_tips = LanUtil.getValue (110353);
	private static string pet_lvl_tips1 = LanUtil.getValue (110354);
	private static string pet_lvl_tips2 = LanUtil.getValue (110355);
	private static string pet_lvl_tips3 = LanUtil.getValue (110356);
	private static int pet_Lvl12 = 12;
	/// <summary>
	/// Minimum player level for the winIndex 3101 item to open the pet window.
	/// </summary>
	private static int pet_lvl_grow = 36;
	private static int pet_lvl_lianhun = 38; //38级可以进行炼魂
	private static int pet_lvl_skill = 37;
	/// <summary>
	/// Pet sub-panel picked by the 31xx jump items: 1 for 3101, 2 for 3102, 3 for 3104 and 3106,
	/// and 5 for 3105.
	/// </summary>
	public static int PetPanelIndex = 0;
	/// <summary>
	/// Cache for getPropConfig, loaded once from the "prop" mini JSON.
	/// </summary>
	private static Dictionary<string,object> prop;
	public static int useGold = 0;
	/// <summary>
	/// Potion cooldown groups keyed by effect kind. A used id is looked up here, and every id in
	/// the matching group shares the cooldown. Drinking one HP potion therefore blocks all four HP
	/// ids, while MP and transfer items stay usable. Ids that are in no list take the ordinary use
	/// paths.
	/// </summary>
	private Dictionary<string, List<string>> coolDic = new Dictionary<string, List<string>>() {
		{ "HP", new List<string>(){"200000000","200000001","200000002","200000011"} },
		{ "MP", new List<string>(){"200000006","200000007","200000008","200000009"} },
		{ "transfer", new List<string>(){"204000011","204000014"} },

	};

	public static object OperData = null;

	/// <summary>
	/// Supplies the ids that are still cooling down. useThing reads it for every potion found in
	/// coolDic, so it must be assigned before such an item is used.
	/// </summary>
	public PackListContainer packListContainer;
	public bool isAllSale = false;
	public Dictionary<int,IToolVO> allSaleList = new Dictionary<int, IToolVO>();
	/// <summary>
	/// Creates the one shared instance on the first call. It is a plain object made with new, not a
	/// Unity component.
	/// </summary>
	public static PackUtil getInstance(){
		if(instance == null){
			instance = new PackUtil();
		}
		return instance;
	}
	/// <summary>
	/// The item most recently passed to useThing. useHorn and OpenFashion read it, so they act on
	/// that item.
	/// </summary>
	private IToolVO data;
	/// <summary>
	/// Multi-count item waiting for a quantity choice. useThing sets it and setItemInPut reads it;
	/// nothing here clears it after use.
	/// </summary>
	private IToolVO batchVo;
	/// <summary>
	/// Equipment and instruments go straight to wear requests. Other items are tried in this order:
	/// the horn id, treasure map, quartet map, quartet chase, the winIndex jumps of isJump, the
	/// coolDic potion path, the batch window and finally a single-count use request.
	/// </summary>
	public void useThing(IToolVO vo){
		data = vo;
		if(data is EquipVO){
			// Mount equipment goes out as sPutUpEquip with only the pack index as payload. Other
			// equipment goes out as sGetonEquip with pack type, index and id.
			if(ToolUtil.isMountEquip(data.id)){
				Hashtable ht = new Hashtable();
				ht.Add("index",data.index);
				ht.Add("id",int.Parse(data.id));
				AppFacade.getInstance().SendNotification("sPutUpEquip",data.index);
			}else{
				Hashtable ht = new Hashtable();
				ht.Add("packType", data.packType);
				ht.Add("index",data.index);
				ht.Add("id",data.id);
				// Runs before the request, so the id of the piece in the same slot is recorded
				// while that piece is still worn.
				checkNewBieEquip(data.id);
				AppFacade.getInstance().SendNotification("sGetonEquip",ht);
			}
		}else if(data is InstrumentVO){
			Hashtable ht = new Hashtable();
			ht.Add("id",data.id);
			ht.Add("pack_index",data.index);
			AppFacade.getInstance().SendNotification("sInstrumentWear",ht);
		}else {
			if(data.id == "204000010"){//自动喇叭
				useHorn();
			}else {
				// This check is outside the else-if chain. A type-2002 item returns here and does
				// not reach the quartet checks, isJump or the fallback branches below.
				if (isTreasureMap(data)) {
					AppFacade.getInstance().SendNotification("sUseTreasureMapGood", data.index);
					return;
				} 
				// Quartet items are blocked with an alert while TaskUtil.IsOpenQuartetTask is
				// false. Once it is open, the item is used and the pack window is closed.
				if (isQuartetMap(data)) {
					if (!TaskUtil.IsOpenQuartetTask) {
						OperateAlert.getInstance().show("该功能暂未开启");
						return;
					}
					AppFacade.getInstance().SendNotification("sUseQuartetMapGood", data.index);
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
				} else if (isQuartetChase(data)) {
					if (!TaskUtil.IsOpenQuartetTask) {
						OperateAlert.getInstance().show("该功能暂未开启");
						return;
					}
					// UI type 3 and the item's color are stored on TaskUtil before the task window
					// is opened.
					TaskUtil.quartUIType = 3;
					TaskUtil.quartUIQuality = (data as ToolVO).color;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow", 0, ModuleParam.ACTION_AUTO));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
				} else if (isJump(data)) {
				} else {
					List<string> currentList = null;
					var idKey = "";
					// If an id sat in more than one list, the last group iterated would win. In
					// the lists shown, each id appears only once.
					foreach (KeyValuePair<string, List<string>> item in coolDic) {
						if (item.Value. Find(i => i == data.id) != null) {
							idKey = item.Key;
							currentList = item.Value;
						}
					}

					// The checks run in this order, and the first one that hits shows its alert
					// and stops: any id of the same group still cooling, player level below
					// use_lvl, then HP or MP already full. Transfer items skip the last two
					// checks.
					if (currentList != null) {
						bool checkIn = false;
						foreach (var it in packListContainer.getCoolId()) {
							if (currentList.Find(i => i == it) != null) {
								checkIn = true;
								break;
							}
						}
						if (checkIn) {
							OperateAlert.getInstance().show(LanUtil.getValue(110347));
						}else if (PlayerData.getInstance().data.lvl < (data as PropsVO).use_lvl) {
							OperateAlert.getInstance().show(LanUtil.getValue(110348));
                        }else if (idKey=="HP" && PlayerData.getInstance().data.hp == PlayerData.getInstance().data.maxHp) {
							OperateAlert.getInstance().show(LanUtil.getValue(110349));
                        }else if (idKey=="MP" && PlayerData.getInstance().data.mp == PlayerData.getInstance().data.maxMp) {
							OperateAlert.getInstance().show(LanUtil.getValue(110350));
                        }else{
							// Starts the cooldown on every id in the group, not just the one used,
							// passing 5 and the item's use_lvl.
							foreach (string i in currentList) {
								GlobalVar.coolManager.startCoolDown(i, 5, (data as PropsVO).use_lvl);
							}
							// The amount shown is the configured effect value capped at what is
							// missing. Example: with hp 900, maxHp 1000 and effect 300, 900 + 300
							// exceeds 1000, so 1000 - 900 = 100 is shown.
							var protectIt = JsonUtil.getInt(PackUtil.getPropConfig(), vo.id + ".effect.value");
							if (idKey == "HP") {
								if (PlayerData.getInstance().data.hp + protectIt > PlayerData.getInstance().data.maxHp) {
									protectIt = PlayerData.getInstance().data.maxHp - PlayerData.getInstance().data.hp;
                                }
								OperateAlert.getInstance().show(LanUtil.getValue(110351)+protectIt);
                            }else if (idKey == "MP") {
								if (PlayerData.getInstance().data.mp + protectIt > PlayerData.getInstance().data.maxMp) {
									protectIt = PlayerData.getInstance().data.maxMp - PlayerData.getInstance().data.mp;
                                }
								OperateAlert.getInstance().show(LanUtil.getValue(110352) +protectIt);
                            }
							// The use request goes out after the local cooldown and message,
							// whichever group matched, with a fixed first argument of 3.
							PlayerConnect.sUseMedicine(3, data.index);
						}
						// Potions return here whether or not they were used, so they never reach
						// the batch or single-use sends.
						return;
					}else if ((data as ToolVO).batchUse && data.counts >1) {
						batchVo = data;
						ToolUseWindow.getInstance().showWindow(data as ToolVO);
					}else{
						useThingSendServer(data,1);
					}
				}
			}
		}

	}

	/// <summary>
	/// Opens the send window for the item held in data, so useThing must have set data first.
	/// </summary>
	private void useHorn(){
		SendHornWindow.getInstance().showWindow(data as ToolVO);
	}
	/// <summary>
	/// Sends the quantity picked on the NumberWheel for batchVo. Nothing is sent when no batch item
	/// is stored or when the chosen value is zero or less.
	/// </summary>
	private void setItemInPut ()
	{
		if (batchVo != null && NumberWheel.selectValue > 0)
		{
			useThingSendServer(batchVo, NumberWheel.selectValue);
		}
	}
	/// <summary>
	/// Builds the generic use request. A count of 0 is sent as 1, so a caller passing 0 still uses
	/// one item; negative counts pass through unchanged.
	/// </summary>
	public void useThingSendServer(IToolVO data,int count){
		Hashtable ht = new Hashtable();
		ht.Add("packType", data.packType);
		ht.Add("index",data.index);
		ht.Add("id",data.id);
		ht.Add("counts",count == 0 ? 1 : count);
		AppFacade.getInstance().SendNotification("sUsePackItem", ht);
	}
	//检查是不是可能脱衣服
	private void checkNewBieEquip(string id){
		int part = ToolUtil.getEquipsPart(id);
		EquipVO tmpVo;
		if(PlayerData.getInstance().data.equipList.TryGetValue(part , out tmpVo)){
			NewBieUtil.equipOffId = tmpVo.id;
		}
	}
	/// <summary>
	/// Maps a ToolVO's winIndex to a window or an action. It returns true for every winIndex it
	/// knows, even when the feature is closed or the level is too low and only an alert is shown.
	/// Non-ToolVO items and unknown winIndex values return false, so useThing continues to the
	/// potion and use paths.
	/// </summary>
	private bool isJump(IToolVO data){
		if(TradeUtil.inTrade) OperateAlert.getInstance().show(LanUtil.getValue(110115));
		// The player level is read once here; only the 3101 and 3102 checks use it.
		int lvl = PlayerData.getInstance().data.lvl;
		if(data is ToolVO){
			// Opens the same dialog as winIndex 7400: the rename popup gets this item as its data
			// and is shown.
			if((data as ToolVO).winIndex == 998){
				ChangeNamePopUp popup = ChangeNamePopUp.getInstance();
				popup.data = data as ToolVO;
				popup.show();
				return true;
			}
			if((data as ToolVO).winIndex == 1100){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("playerInfo", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 1200){
				// Most jumps below follow this pattern. The window opens only if
				// MainWinUtil.IsOpenedFunction allows it; otherwise nothing visible happens, yet
				// the item is still reported as handled.
				if(MainWinUtil.IsOpenedFunction("skill")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "skill", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1400){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "fashion", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 1401){
				// The pack index and the fashion index from ToolUtil are stored on
				// FashionBoxDataControl before the pack closes and FashionBox opens.
				FashionBoxDataControl.Instance.packIndex = (data as ToolVO).index;
				FashionBoxDataControl.Instance.fashionIndex = ToolUtil.GetFashionIndex((data as ToolVO).id);
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "pack", 0, ModuleParam.ACTION_CLOSE));
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "FashionBox", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if ((data as ToolVO).winIndex == 1600){
				if(MainWinUtil.IsOpenedFunction("wingWindow")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingWindow", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if ((data as ToolVO).winIndex == 1601){
				if(MainWinUtil.IsOpenedFunction("wingIllusion")){
					// A stack of more than one opens the quantity window, and a single item is
					// used at once. winIndex 1003 and 1009 follow the same rule.
					if (data.counts > 1) {
						ToolUseWindow.getInstance().showWindow (data as ToolVO);
					} else {
						useThingSendServer(data,1);
					}
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2100){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "pack", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 2200){
				if(MainWinUtil.IsOpenedFunction("equipintensify")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "equipintensify", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2300){
				if(MainWinUtil.IsOpenedFunction("equipupgrade")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "equipupgrade", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2350){
				if(MainWinUtil.IsOpenedFunction("EquipToOrange")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "EquipToOrange", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2500){
				if(MainWinUtil.IsOpenedFunction("equipwash")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "equipwash", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2600){
				if(MainWinUtil.IsOpenedFunction("EquipInlay")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "EquipInlay", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2700){
				if(MainWinUtil.IsOpenedFunction("EquipInherit")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipInherit", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 3100){
				if(MainWinUtil.IsOpenedFunction("cutePet")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "cutePet", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 3101){
				// All three conditions must pass: cutePet open (checked with false as the second
				// argument), level at least pet_lvl_grow, and PetGrowUp open. Example: at level 35
				// the check fails even with both functions open, and the alert is shown.
				if(MainWinUtil.IsOpenedFunction("cutePet", false) && lvl >= pet_lvl_grow && MainWinUtil.IsOpenedFunction("PetGrowUp")){
					isPackUse = true;
					PetPanelIndex = 1;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "cutePet", 0, ModuleParam.ACTION_AUTO));
				}else {
					OperateAlert.getInstance().show(LanUtil.getValue(102108));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 2802){
				if(MainWinUtil.IsOpenedFunction("CompoundWindow"))
				{
					// CompoundWindow.defaultType is set to 2 only when the window may open, just
					// before the open notification.
					CompoundWindow .defaultType = 2;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("CompoundWindow", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 3102){
				// Needs the PetForgeSoul function and a level of at least pet_lvl_lianhun; if
				// either fails, the alert is shown.
				if(MainWinUtil.IsOpenedFunction("PetForgeSoul",false) && lvl >= pet_lvl_lianhun ){
					isPackUse = true;
					PetPanelIndex = 2;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "cutePet", 0, ModuleParam.ACTION_AUTO));
				}else {
					OperateAlert.getInstance().show(LanUtil.getValue(102109));
				};
				return true;
			}
			if((data as ToolVO).winIndex == 3104){
				if(MainWinUtil.IsOpenedFunction("PetFuse",false)){
					isPackUse = true;
					PetPanelIndex = 3;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "cutePet", 0, ModuleParam.ACTION_AUTO));
				}else {
					OperateAlert.getInstance().show(LanUtil.getValue(102108));
				};
				return true;
			}
			if((data as ToolVO).winIndex == 3105){
				if(MainWinUtil.IsOpenedFunction("PetSkillPanel",false)){
					isPackUse = true;
					PetPanelIndex = 5;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "cutePet", 0, ModuleParam.ACTION_AUTO));
				}else {
					OperateAlert.getInstance().show(LanUtil.getValue(102135));
				};
				return true;
			}
			if((data as ToolVO).winIndex == 3106){
				if(MainWinUtil.IsOpenedFunction("PetSkillPanel",false)){
					isPackUse = true;
					PetPanelIndex = 3;
					// Uses the same panel index as winIndex 3104, but clears isSecond on PetsPanel
					// first.
					PetsPanel.isSecond = false;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "cutePet", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 3107){
				// There are two gates. If isOpenEvolution is false, an alert is shown; if
				// IsOpenedFunction is false, nothing happens. Only when both pass is the pack
				// closed and PetEvolution opened.
				if(!MainWinUtil.isOpenEvolution){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("PetEvolution")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PetEvolution", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 3200){
				if(MainWinUtil.IsOpenedFunction("mount",false)){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mount", 0, ModuleParam.ACTION_AUTO));
				}else {
					OperateAlert.getInstance().show(LanUtil.getValue(102111));
				};
				return true;
			}
			if((data as ToolVO).winIndex == 4100){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mail", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 4200){
				if(MainWinUtil.IsOpenedFunction("friend",false)){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend", 0, ModuleParam.ACTION_AUTO));
				}else {
					OperateAlert.getInstance().show(LanUtil.getValue(102113));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 4300){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("auction", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 5100){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("ranking", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 5200){
				if(MainWinUtil.isOpenRank){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("achievement", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			// winIndex 6100 through 6500 all open the same Mall window with the same parameters.
			if((data as ToolVO).winIndex == 6100){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 6200){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 6300){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 6400){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			if((data as ToolVO).winIndex == 6500){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, ModuleParam.ACTION_AUTO));
				return true;
			}
			// Uses the item through sUsePackItem with a Hashtable built here and closes the pack.
			// It then registers OpenVIP with FrameTimerManager, so the vip window opens from the
			// timer rather than within this call.
			if((data as ToolVO).winIndex == 7300){

				Hashtable ht = new Hashtable();
				ht.Add("packType", data.packType);
				ht.Add("index",data.index);
				ht.Add("count",1);
				ht.Add("id",data.id);
				AppFacade.getInstance().SendNotification("sUsePackItem", ht);
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
				
				FrameTimerManager.getInstance().add(10, 1, OpenVIP, null);
				return true;
			}
			if((data as ToolVO).winIndex == 7400){
				ChangeNamePopUp.getInstance().show();
				ChangeNamePopUp.getInstance().data = data as ToolVO;
				return true;
			}
			if((data as ToolVO).winIndex == 8100){//药品
				// Level 20 is the cutoff. At level 19 the alert is shown; at level 20 shopIndex is
				// set and the shop opens next to the pack view.
				if(PlayerData.getInstance().data.lvl < 20){
					OperateAlert.getInstance().show(LanUtil.getValue(102116));
				}else {
					isPackUse = true;
					shopIndex = ShopConfig.DRUG;
					ShowWin.getInstance().showCoexistWins("shop","packView", 5);
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));//打开合体的商城，并关闭背包
				}
				return true;
			}
			if((data as ToolVO).winIndex == 8200){//餐包
				if(PlayerData.getInstance().data.lvl < 20){
					OperateAlert.getInstance().show(LanUtil.getValue(102116));
				}else {
					isPackUse = true;
					shopIndex = ShopConfig.INTENSIFY;
					ShowWin.getInstance().showCoexistWins("shop","packView", 5);
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));//打开合体的商城，并关闭背包
				}
				return true;
			}
			if((data as ToolVO).winIndex == 8300){//宝箱
				if(!MainWinUtil.isOpenTreasure){
					OperateAlert.getInstance().show(LanUtil.getValue(110494));
				}else if(MainWinUtil.IsOpenedFunction("Treasure")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Treasure", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 8400){//帮派召集
				// Without a faction, the item counts as handled but no window or alert appears.
				if(PlayerData.getInstance().data.factionVo.hasFaction){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionsiegeaction", 0, ModuleParam.ACTION_OPEN));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 8500){//结拜
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Sworn", 0, ModuleParam.ACTION_OPEN));
				return true;
			}
			if((data as ToolVO).winIndex == 8600){
				if(!MainWinUtil.isOpenTreasureHunt){
					OperateAlert.getInstance().show(LanUtil.getValue(111805));
				}else if(MainWinUtil.IsOpenedFunction("TreasureHunt")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("sOpenTreasureHunt");
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1001){//道具类型为升级符石
				if(!MainWinUtil.isOpenTalisman){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("TalismanUpgrade")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TalismanUpgrade", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1002){//道具类型为符石魂玉
				if(!MainWinUtil.isOpenTalisman){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("TalismanSoul")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TalismanSoul", 0, ModuleParam.ACTION_AUTO));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1003){//道具类型为坐骑的幻化
				if(MainWinUtil.IsOpenedFunction("MountIllusion")){
					if (data.counts > 1) {
						ToolUseWindow.getInstance().showWindow (data as ToolVO);
					} else {
						useThingSendServer (data, 1);
					}
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1004){//异兽图鉴
				if(!MainWinUtil.isOpenArtifact){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("Artifact")){
					// Drops the last digit of the id to form the preset. Example: id 123457
					// becomes 123457 / 10 * 10 = 123450. Convert.ToInt32 throws if the id is not
					// numeric.
					ArtifactWindow.presetId = (Convert.ToInt32((data as ToolVO).id) / 10) * 10;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Artifact", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1005){//异宠巧工坊
				if(!MainWinUtil.isOpenMasterpiece){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("Masterpiece")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Masterpiece", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1006){//爱的真谛开启
				if(!MainWinUtil.isOpenHeart){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("Heart")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Heart", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1007){//神装绑定
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipBind", 0, ModuleParam.ACTION_OPEN));
				return true;
			}

			if((data as ToolVO).winIndex == 1008){//精气附体
				if(!MainWinUtil.isOpenSpoor){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("Spoor")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Spoor", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1009){//琼心
				if(!MainWinUtil.isOpenSpoor){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("Spoor")){
					if (data.counts > 1) {
						ToolUseWindow.getInstance().showWindow (data as ToolVO);
					} else {
						useThingSendServer (data, 1);
					}
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1010){//神火指环
				if(!MainWinUtil.isOpenGodRing){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("GodRing")){
					// One specific id opens the GodRing window. Any other id is worn directly if
					// GodRingUtil.carrerGodRing accepts it, and GodRingWindow.selectId is set to
					// that id before the request.
					if(data.id.Equals("201300019")){
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodRing", 0, ModuleParam.ACTION_OPEN));
					}else{
						if(GodRingUtil.carrerGodRing(int.Parse(data.id))){
							Hashtable ht = new Hashtable();
							ht["id"] = data.id;
							ht["index"] = data.index;
							GodRingWindow.selectId = int.Parse(data.id);
							
							AppFacade.getInstance().SendNotification("sWearGodRing", ht);
						}else{
							OperateAlert.getInstance().show("职业不符,无法使用");
						}
					}
				}
				return true;
			}
			if((data as ToolVO).winIndex == 1011){//命武
				if(!MainWinUtil.isOpenSoulWeapon){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("SoulWeapon")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SoulWeapon", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1012){//炼器炉
				if(!MainWinUtil.isOpenInstrument){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("MagicAppliances")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					// InstrumentUtil.jump is set before the same sInstrumentInfo request, to 0
					// here and to 2 for winIndex 1013, so the two items differ only in this value.
					InstrumentUtil.jump = 0;
					AppFacade.getInstance().SendNotification("sInstrumentInfo");
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1013){//融炼魂晶
				if(!MainWinUtil.isOpenInstrument){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("MagicAppliances")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					InstrumentUtil.jump = 2;
					AppFacade.getInstance().SendNotification("sInstrumentInfo");
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1014){//魂力坐标
				if(!MainWinUtil.isOpenPiFeng){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(MainWinUtil.IsOpenedFunction("PiFeng")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PiFeng", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}

			if((data as ToolVO).winIndex == 1015){//魂力铭刻
				if(!MainWinUtil.isOpenPiFeng){
					OperateAlert.getInstance().show(LanUtil.getValue(110963));
				}else if(PiFengWindow.currAct.lvl < 10){
					OperateAlert.getInstance().show(LanUtil.getValue(112403));
				}else if(MainWinUtil.IsOpenedFunction("PiFengCarving")){
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PiFeng", 0, ModuleParam.ACTION_OPEN));
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PiFengCarving", 0, ModuleParam.ACTION_OPEN));
				}
				return true;
			}

		}
		return false;
	}

	/// <summary>
	/// Opens the fashion window on sub-panel 0, 1 or 2 when the item in data has winIndex 1400,
	/// 1401 or 1402; any other winIndex does nothing. data must hold a ToolVO when this is called.
	/// </summary>
	public void OpenFashion()
	{
		if((data as ToolVO).winIndex == 1400){
			isPackUse = true;
			fashionPanelIndex = 0;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "fashion", 0, ModuleParam.ACTION_AUTO));
		}
		if((data as ToolVO).winIndex == 1401){
			isPackUse = true;
			fashionPanelIndex = 1;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "fashion", 0, ModuleParam.ACTION_AUTO));
		}
		if((data as ToolVO).winIndex == 1402){
			isPackUse = true;
			fashionPanelIndex = 2;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( "fashion", 0, ModuleParam.ACTION_AUTO));
		}
	}

	/// <summary>
	/// Callback registered by the winIndex 7300 jump.
	/// </summary>
	public void OpenVIP()
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("vip", 0, ModuleParam.ACTION_AUTO));
	}

	/// <summary>
	/// isTreasureMap, isQuartetMap and isQuartetChase compare ToolVO.type with 2002, 2008 and 2007.
	/// Any IToolVO that is not a ToolVO returns false.
	/// </summary>
	private bool isTreasureMap(IToolVO data) {
		if (data is ToolVO) {
			return (data as ToolVO).type == 2002;
		}
		return false;
	}
	public bool isQuartetMap(IToolVO data) {
		if (data is ToolVO) {
			return (data as ToolVO).type == 2008;
		}
		return false;
	}
	public bool isQuartetChase(IToolVO data) {
		if (data is ToolVO) {
			return (data as ToolVO).type == 2007;
		}
		return false;
	}
	/// <summary>
	/// Item id read by EnterMainCity. It is static so that CheckItemIsEnough, which runs later as
	/// the alert callback, sees the same value.
	/// </summary>
	private static int useItem = 0;

	/// <summary>
	/// Reads from the world map config the item needed to travel to the main city. A positive id
	/// shows a cancelable confirmation naming the item, with CheckItemIsEnough as the callback. A
	/// value of 0 or less shows nothing and sends nothing.
	/// </summary>
	public static void EnterMainCity()
	{
		useItem = JsonUtil.getInt(WorldMapUtil.config, 10400+".main_town.use_item");
		if (useItem > 0)
		{
			var name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("item") , useItem + ".name");
			MyAlert.cancelEnable = true;
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(107570), name), CheckItemIsEnough);
		}
	}


	/// <summary>
	/// With enough of the item, the enter request goes out directly. Otherwise a TipDialog is shown
	/// whose callback is also GoMainCity, so confirming it sends the same request.
	/// </summary>
	private static void CheckItemIsEnough()
	{
		if (ToolUtil.isMaterialEnough(useItem.ToString()))
		{
			GoMainCity();
		}
		else
		{
			TipDialog.Show (LanUtil.getValue(107571), new VoidCallback (GoMainCity), null, LanUtil.getValue(101023), LanUtil.getValue(101024), 2, 0); 
		}
	}

	private static void GoMainCity()
	{
		AppFacade.getInstance().SendNotification("sEnterMainCity");
	}

	/// <summary>
	/// If the player has enough of one revive item, sends relive type 2 with that item id and
	/// returns true. Otherwise returns false without sending anything, leaving the caller to pick
	/// another revive path.
	/// </summary>
	public static bool AutoRevive()
	{
		//200000016
		if (ToolUtil.isMaterialEnough("200000016"))
		{
			Hashtable ht = new Hashtable();
			ht.Add("reliveType", 2);
			ht.Add("itemId", 200000016);
			PlayerConnect.sPlayerRevive(ht);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Loads the "prop" mini JSON on the first call and returns the same cached dictionary after
	/// that. useThing reads potion effect values from it.
	/// </summary>
	public static Dictionary<string,object> getPropConfig(){
		if(prop == null){
			prop = ConfigManager.getInstance().getMiniJson("prop");
		}
		return prop;
	}
	/// <summary>
	/// Goes through each item in pack data provider 1 that matches the player's career and has a
	/// wearLvl at or below the player's level. It compares IntensifyUtil.GetForce with the piece
	/// worn in the same part and shows NewBieEquip when the pack item is stronger. Several windows
	/// can be requested in one pass.
	/// </summary>
	public static void popNewEquip(){
		if(PackListUtil.getInstance().getDataProvides(1) == null) return;
		foreach(EquipVO vo in PackListUtil.getInstance().getDataProvides(1).Values){
			if(vo.career == PlayerData.getInstance().data.career && vo.wearLvl <= PlayerData.getInstance().data.lvl){
				int part = ToolUtil.getEquipsPart (vo.id);
				EquipVO wearEquipVo = null;
				// TryGetValue leaves wearEquipVo null when the part is empty, and that null is
				// passed as is to GetForce.
				PlayerData.getInstance().data.equipList.TryGetValue (part, out wearEquipVo);
				if(IntensifyUtil.GetForce(wearEquipVo) < (IntensifyUtil.GetForce(vo))){
					NewBieEquip.getInstance().showWindow(LanUtil.getValue(106000),vo.id,LanUtil.getValue(100217),null,false,true,true);
				}
			}
		}
	}

	/// <summary>
	/// Copies the protobuf polish data onto equip and returns the same object. washInfo and
	/// superInfo are replaced with new objects on each call, so repeated calls rebuild the data
	/// rather than append to it.
	/// </summary>
	public static EquipVO SetEquipWashInfo(EquipVO equip,Proto.ProtoEquip data)
	{
		equip.washInfo = new EquipWashInfo();
		equip.washInfo.processValue = data.base_polish.process_value;
		for(int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count;i++)
		{
			EquipWashGroupVO vo = new EquipWashGroupVO();
			vo.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[i].attr_type;
			vo.color = data.base_polish.cur_polish_info.equip_polish_info[i].color;
			vo.currPro = data.base_polish.cur_polish_info.equip_polish_info[i].cur_value;
			vo.index = data.base_polish.cur_polish_info.equip_polish_info[i].lock_index;
			vo.maxPro = data.base_polish.cur_polish_info.equip_polish_info[i].max_value;
			equip.washInfo.currWashInfo.Add(vo);
		}
		
		for(int i = 0; i < data.base_polish.single_polish_info.equip_polish_info.Count;i++)
		{
			EquipWashGroupVO vo = new EquipWashGroupVO();
			vo.attribute_type = data.base_polish.single_polish_info.equip_polish_info[i].attr_type;
			vo.color = data.base_polish.single_polish_info.equip_polish_info[i].color;
			vo.currPro = data.base_polish.single_polish_info.equip_polish_info[i].cur_value;
			vo.index = data.base_polish.single_polish_info.equip_polish_info[i].lock_index;
			vo.maxPro = data.base_polish.single_polish_info.equip_polish_info[i].max_value;
			equip.washInfo.singleWashInfo.Add(vo);
		}
		
		// Batch results keep their grouping: each batch entry becomes its own list inside
		// batchWashInfo.
		for(int i = 0; i < data.base_polish.batch_polish_info.Count;i++)
		{
			List<EquipWashGroupVO> equipPolishInfo = new List<EquipWashGroupVO> ();
			for(int j = 0; j < data.base_polish.batch_polish_info[i].equip_polish_info.Count;j++)
			{
				EquipWashGroupVO vo = new EquipWashGroupVO();
				vo.attribute_type = data.base_polish.batch_polish_info[i].equip_polish_info[j].attr_type;
				vo.color = data.base_polish.batch_polish_info[i].equip_polish_info[j].color;
				vo.currPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].cur_value;
				vo.index = data.base_polish.batch_polish_info[i].equip_polish_info[j].lock_index;
				vo.maxPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].max_value;
				equipPolishInfo.Add(vo);
			}
			equip.washInfo.batchWashInfo.Add(equipPolishInfo);
		}
		
		equip.superInfo = new List<EquipWashGroupVO>();
		for(int i = 0; i < data.extras_attr.equip_polish_info.Count;i++)
		{
			EquipWashGroupVO vo = new EquipWashGroupVO();
			vo.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
			vo.color = data.extras_attr.equip_polish_info[i].color;
			vo.currPro = data.extras_attr.equip_polish_info[i].cur_value;
			vo.index = data.extras_attr.equip_polish_info[i].lock_index;
			
			// Super attributes take their range from intensify config key 13 under ex_proper_data
			// for the attribute type, read as [min, max]. When no list exists, both stay at their
			// defaults, and maxPro is not taken from the protobuf as it is for the other groups.
			List<object> tmpList = JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"13.ex_proper_data."+vo.attribute_type) as List<object>;
			if(tmpList != null)
			{
				vo.minPro = Convert.ToInt32(tmpList[0]);
				vo.maxPro = Convert.ToInt32(tmpList[1]);
			}
			equip.superInfo.Add(vo);
		}
		// Jewels, refine level and luck are copied straight from the protobuf equipment.
		equip.jewel_list = data.jewel_lists;
		equip.specialJewel = data.special_jewels;
		equip.intensifyLevel = data.refine_level;
		equip.luckValue = data.luck_value;
		return equip;
	}
	
	/// <summary>
	/// Builds an EquipVO for a protobuf pack item. The template comes from MoreUtil.PackVo for the
	/// id, and the pack position and amount come from the item. Wash data comes from
	/// item.equipment. The suit record has count 1, is_active 0 and a level equal to the item's
	/// use_lvl.
	/// </summary>
	public static EquipVO transToEquipVO(Proto.ProtoItem item,int type)
	{
		EquipVO equip = MoreUtil.PackVo(item.id.ToString()) as EquipVO;
		// getInstanceEquipVo is called on the template with the same id, and its result replaces
		// equip.
		equip = equip.getInstanceEquipVo (equip, item.id.ToString ());
		equip.packType = type;
		equip.index = item.index;
		equip.counts = item.amount;
		equip.bind = item.bind;
		SetEquipWashInfo (equip, item.equipment);

		Proto.ProtoSuit suitInfo = new Proto.ProtoSuit ();
		ToolVO vo = MoreUtil.PackVo (item.id.ToString ());
		suitInfo.color = vo.color;
		suitInfo.count = 1;
		suitInfo.is_active = 0;
		suitInfo.level = vo.use_lvl;
		suitInfo.suit_type = IntensifyUtil.GetPropertyType ((vo.id).ToString ());
		equip.suitInfo = suitInfo;
		// SetEquipWashInfo has already set intensifyLevel; this sets it again from the same field.
		if (item.equipment != null)
			equip.intensifyLevel = item.equipment.refine_level;
		equip.luckValue = item.equipment.luck_value;

		return equip;
	}

}
