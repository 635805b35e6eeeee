/*
 * Drives the newbie guidance through static shared state. InitNewBie loads task, item and skill
 * IDs from the newGuard config, and task, pack and fighting events reach the public entry points,
 * which decide whether to highlight a widget, open a reward window or move on to the next newly
 * opened function. Each guide runs as a step machine: curGuideFun names the active guide, and each
 * Guide* method post-increments curGuideStep, so passing that same method as the overlay callback
 * runs its next case. GuideOver resets this state and pulls the next entry from funList.
 * InitNewBie must run before GetPackItem and UpdateTask, because they read the lists it fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class NewBieUtil
	{
		public static bool isCanOperationWin = true;
		public const float MASK_Z = -10;
		/// <summary>
		/// Name of the active guide, or null when none is running (see IsGuiding). It holds a
		/// function name, a fixed key such as "equip" or "skill", or a skill ID as a string.
		/// </summary>
		public static string curGuideFun;
		public static string curGuideThingID;
		/// <summary>
		/// Shared step counter read and then incremented by every step method, so it must be zeroed
		/// by GuideOver before another guide starts at its first case.
		/// </summary>
		public static int curGuideStep;
		/// <summary>
		/// Holds either the fly-shoes marker set by UpdateTask or the ExpPanel icon key that
		/// GuideToTab highlights; GuideOver clears it.
		/// </summary>
		public static string flag;
		public static INewBieButton closeBtn;
		/// <summary>
		/// GuideCloseWindow passes this callback to the close-button overlay; GuidePet switches it
		/// to itself and then to GuideOver.
		/// </summary>
		public static VoidCallback callBack;
		/// <summary>
		/// One-shot action that CheckNewbieAfterFuben runs once the player is back in a normal
		/// scene, then clears.
		/// </summary>
		public static VoidCallback callBackAfterFuben;
		/// <summary>
		/// showNewTools searches this list so an already open NewBieEquip for the same item is
		/// refreshed instead of a second window being opened.
		/// </summary>
		public static List<NewBieEquip> instanceList = new List<NewBieEquip>();
		/// <summary>
		/// Queue of functions still waiting for their guide; GuideOpeningFunction consumes its head
		/// in place and GuideOver resumes from it.
		/// </summary>
		public static List<string> funList;
		
		/// <summary>
		/// Item IDs collected by GetPackItem; getDirectThing removes duplicates before showNewTools
		/// presents them.
		/// </summary>
		public static List<string> newToolId = new List<string>();
		public static int openWarehouse = 30;
		public static int firstFightTaskID;
		public static int useSkillTaskID;
		public static int blessingOilTaskID;
		/// <summary>
		/// Each entry carries keys "0" and "1", which UpdateTask compares with a task ID and a task
		/// state.
		/// </summary>
		public static List<object> flyShoesTaskIDs;
		public static int newbieWingTaskID;
		public static int normalWingTaskID;
		public static int firstWeapon;
		public static string petEggID;
		public static string petFuseEggID;
		/// <summary>
		/// GetPackItem ignores this item ID.
		/// </summary>
		public static string equipOffId = "";
		/// <summary>
		/// Item IDs already seen in scene 60100, so each one schedules putAll only once; InitNewBie
		/// recreates it.
		/// </summary>
		public static List<string> putList;
		
		//z开启战魂功能的等级
		public static int openZhaoYaoLevel;
		//新开功能齐药时的副本id
		public static int openQiyaoPiece;
		//新开功能齐药时的副本id
		public static int openQiyaoChapter;
		public static int fuben_zhanyao_index = -1;
		/// <summary>
		/// Tasks that have already opened the transfer window, so each task triggers it at most
		/// once.
		/// </summary>
		public static List<int> sceneChangeTaskIdList = new List<int>();
		/// <summary>
		/// newGuard config, loaded lazily by transferByTaskId; ShowGuiding reads guide text from it
		/// using the target's GameObject name.
		/// </summary>
		public static Dictionary<string, object> config;
		public static bool isGuideZhanyaoByFighting = false;
		/// <summary>
		/// Count of openZhanYaoFight thresholds already reached; checkFighting only ever raises it.
		/// </summary>
		public static int zhanyaoFightingIndex = 0;
		/// <summary>
		/// Combined with passChapter as (passPiece - 1) * 16 + passChapter in
		/// OpenNewZhanYaoByFighting.
		/// </summary>
		public static int passPiece = 1;
		public static int passChapter = 1;
		//存储需要直接使用的物品ID
		public static List<object> directUseThingID = null;
		public static string curDirectUseThingID;
		public static bool isIngoreName = false;
		//存储开启战魂的副本战力数值
		public static List<object> openZhanYaoFight = null;
		public static bool isZhanyaoFightInFuben = false;
		
		
		//初始化必须的新手指引数据
		public static void InitNewBie(){
			object json = ConfigManager.getInstance ().getMiniJson ("newGuard");
			// Careers are numbered from 1, but the per-career config arrays start at 0, so career
			// 1 reads entry "0".
			int career = PlayerData.getInstance ().data.career -1;
			putList = new List<string>();
			
			firstWeapon = JsonUtil.getInt(json, "newbieFirstWeapon." + career);
			useSkillTaskID = JsonUtil.getInt(json, "useSkillTaskID");
			firstFightTaskID = JsonUtil.getInt(json, "firstFightTaskID");
			blessingOilTaskID = JsonUtil.getInt(json, "blessingOilTaskID");
			flyShoesTaskIDs = JsonUtil.getMiniObject(json, "flyShoesTaskIDs") as List<object>;
			newbieWingTaskID = JsonUtil.getInt(json, "newbieWingTaskID");
			normalWingTaskID = JsonUtil.getInt(json, "normalWingTaskID");
			// The pet egg IDs are kept as strings so they compare directly with pack item IDs.
			petEggID = JsonUtil.getInt(json, "petEggID").ToString();
			petFuseEggID = JsonUtil.getInt(json, "petFuseEggID").ToString();
			directUseThingID = JsonUtil.getMiniObject(json, "directUseThing.value") as List<object>;
		}
		
		//初始化已开功能
		public static void InitFunction (List<string> openedFunList)
		{
			// A null list does nothing, and the icon panels are not refreshed either.
			if(openedFunList == null)return;			
			for (int i = 0; i < openedFunList.Count; i++) {
				MainWinUtil.OpenFunction(openedFunList[i], true);
			}
			// The panels are refreshed once, after every function in the list has been opened.
			ExpPanel.getInstance().updateOpenIconData();
            if (TopRightPanel.instance != null) TopRightPanel.instance.updateOpenIconData();
            FunctionNotice.CanShow = true;
            // Passes "newbieWing" only when the player already has a wing (wingId not 0);
            // otherwise it passes null.
            FunctionNotice.Instance.OpenFunction(PlayerData.getInstance().data.wingId == 0 ? null : "newbieWing");
		}
		
		//开启即将开放的功能列表
		public static void GuideOpeningFunction (List<string> newFunList)
		{
			// The list is stored before the empty check, so an empty list also replaces funList
			// and ends the chain.
			funList = newFunList;
			if(newFunList == null || newFunList.Count < 1) {
				Debug.Log("GuideOpeningFunction: parameter is null!");
				return;
			}
			// Pops the head in place, so funList shrinks by one entry with each link of the
			// GuideOpeningFunction and GuideOver chain.
			string newFun = newFunList[0];
			newFunList.RemoveAt(0);
			GuideOpeningFunction(newFun);
		}
		
		/// <summary>
		/// True for a function whose MainWinUtil switch is still off; the caller then returns
		/// without opening the function.
		/// </summary>
		private static bool IsStopGuide(string newFun){
			if(newFun == "23000" && !MainWinUtil.isOpenAntDenScript) return true;
			if(newFun == "MagicTower" && !MainWinUtil.isOpenMonsterTower) return true;
			if(newFun == "Hunter" && !MainWinUtil.isOpenSecretTreasure) return true;
			if(newFun == "22000" && !MainWinUtil.isOpenDragonDen) return true;
			if(newFun == "24000" && !MainWinUtil.isOpenFiveElements) return true;
			if(newFun == "24110" && !MainWinUtil.isOpenBuryGod) return true;
			return false;
		}
		
		//	根据moduleName表检查功能
		public static void GuideOpeningFunction (string newFun)
		{
			// An early return here leaves funList untouched, so the rest of the queue is processed
			// only when GuideOpeningFunction(funList) or GuideOver is called again.
			switch(newFun){
				case "Masterpiece":
					if(!MainWinUtil.isOpenMasterpiece) return; break;
				case "Spoor":
					if(!MainWinUtil.isOpenSpoor) return; break;
				case "MountEquip":
					if(!MainWinUtil.isOpenMountEquip) return; break;
				case "Heart":
					if(!MainWinUtil.isOpenHeart) return; break;
				case "SoulWeapon":
					if(!MainWinUtil.isOpenSoulWeapon) return; break;
				case "PiFeng":
					if(!MainWinUtil.isOpenPiFeng) return; break;
				case "GodRing":
					if(!MainWinUtil.isOpenGodRing) return; break;
				case "TreasureHunt":
					if(!MainWinUtil.isOpenTreasureHunt) return; break;
				case "InstrumentWindow":
					if(!MainWinUtil.isOpenInstrument) return; break;
				case "FightSoul":
					if(!MainWinUtil.isOpenFightSoul) return; break;
				case "PetEvolution": //进阶功能在升级到20级时开启，目前需手动打开功能
					if(!MainWinUtil.isOpenEvolution) return; break;	
			}
			List<object> data = JsonUtil.getMiniObject(MainWinUtil.GetModuleConfig(), newFun) as List<object>;
			if(data == null) {
				DebugManager.LogError("在moduleName.json中未配置此功能模块:" + newFun);
				return;
			}
			if(IsStopGuide(newFun)) return;
			
			MainWinUtil.OpenFunction(newFun, true);
			// Without a third element (the value GetIconName returns), the function opens with no
			// guide and the next queued one is tried at once, so a run of such entries is handled
			// recursively in one call.
			if(data.Count < 3 || data[2] == null) {
				GuideOpeningFunction(funList);
				return;				
			}
			// The guide UI starts only when sceneId is below 20000; otherwise the function is
			// opened but curGuideFun stays unset and the queue does not advance.
			if(PlayerData.getInstance().data.sceneId < 20000){
				closeAllWin();
				// Cancels any auto path so the player stands still while the overlay is shown.
				if(GlobalVar.player != null && GlobalVar.player.isMove()){
					GlobalVar.player.cancelAutoPath();
					GlobalVar.player.stopMove();
				}
				curGuideFun = newFun;
				// cutePet and PetFuse run their own step guides; all other functions show the
				// open-icon window.
				switch(newFun){
					case "cutePet":	GuidePet(); return;
					case "PetFuse": GuidePetFuse(); return;
				}
				NewBieOpenIconWindow.getInstance().show();
			}
		}
		
		//根据组件的位置大小来创建遮罩
		public static NewBieVo ShowGuiding (INewBieButton btn, VoidCallback overCall = null, int shapeType = 1, float delayTime = 0.01f)
		{
			// A null button only logs an error, and the caller gets null instead of a vo.
			if(btn == null){
				DebugManager.LogError("newbieButton is null!");
				return null;
			}
			return ShowGuiding(btn.owner, btn.width, btn.height, overCall, shapeType, delayTime);
		}
		
		//根据组件的位置大小来创建遮罩
		public static NewBieVo ShowGuiding (UIWidget btn, VoidCallback overCall = null, int shapeType = 1, float delayTime = 0.01f)
		{
			if(btn == null){
				DebugManager.LogError("newbieButton is null!");
				return null;
			}
			return ShowGuiding(btn.gameObject, btn.width, btn.height, overCall, shapeType, delayTime);
		}
		
		//根据组件的位置大小来创建遮罩
		public static NewBieVo ShowGuiding (GameObject go, int width, int height, VoidCallback overCall = null, int shapeType = 1, float delayTime = 0.01f)
		{
			NewBieVo vo = new NewBieVo();
			vo.overCall = overCall;
			// Each side is shrunk by 2 pixels and then scaled, with the cast truncating: a 100x40
			// widget at scale 1.5 gives w = 147 and h = 57.
			vo.w = (int)((width - 2) * Popup.Scale);
			vo.h = (int)((height - 2) * Popup.Scale);
			vo.shapeType = shapeType;
			vo.desc = JsonUtil.getString(config, go.name);
			NewBieWindow.getInstance().show(vo, delayTime, go);
			return vo;
		}
		//根据ID创建遮罩
		public static void ShowGuiding (NewBieVo vo, float delayTime = 0.01f)
		{
			if(vo == null){
				DebugManager.LogError("NewBieUtil.ShowGuiding: newbievo is null!");
				return;
			}
			// No target object is passed, so the window relies on the data already in vo.
			NewBieWindow.getInstance().show(vo, delayTime, null);
		}
		
		//提升装备
		public static void GuideUpgrade ()
		{
			// First call: step 0 becomes 1 and the head image is shown with GuideUpgrade as
			// overCall. When that finishes, case 1 highlights the Equip icon without a callback.
			// Any later call only increments the step.
			switch(curGuideStep++){
				case 0: 
					AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
					ShowGuiding(GlobalVar.mainPanel.GetPlayerHeadImg(), GuideUpgrade, shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
				case 1:
					curGuideFun = "equipupgrade";
					ShowGuiding(ExpPanel.getInstance().GetIcon("Equip"), shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
			}
		}
		
		public static bool IsGuiding() {
			return curGuideFun != null;
		}
		public static bool IsGuiding (string funName)
		{
			return curGuideFun == funName;
		}
		//跳到下一个功能的指引
		public static void GuideOver ()
		{
			// Clears the guide state first and then continues with the queued functions, so the
			// next guide starts from step 0.
			curGuideStep = 0;
			curGuideFun = null;
			curGuideThingID = null;
			isCanOperationWin = true;
			callBack = null;
			flag = null;
			GuideOpeningFunction(funList);
		}
		//使用NewbieEquip中的物品
		public static void GetPackItem (string packId)
		{
			// Skips the item just taken off or just taken out of the warehouse, so it is not
			// offered again.
			if(equipOffId == packId || packId == WarehouseUtil.takeOutItemId) return;
			// In scene 60100, each new item ID is recorded and schedules putAll through the
			// default FrameTimerManager.
			if (MapConfig.currSceneId == "60100") {
				if(putList.IndexOf(packId) == -1) {
					putList.Add(packId);
					FrameTimerManager.getInstance("default").add(30, 1, putAll);
				}
			}else if(firstWeapon.ToString() == packId && !PlayerInfoUtil.equipList.ContainsKey(ToolUtil.PART_WEAPON)){
				curGuideFun = "equip";
				curGuideThingID = packId;
				NewBieEquip.getInstance().showWindow(LanUtil.getValue(106000), packId, LanUtil.getValue(100217));
			}else if(ToolUtil.getItemPackType(packId) == 1 && IsShowNewEquip(packId)) {
				newToolId.Add(packId);
			}else{
				// Direct-use items are queued only in a normal scene. The scan stops at the first
				// matching ID, even when NewBieEquip.IsNeedShow rejects it.
				for (int i = 0; i < directUseThingID.Count; i++)
				{
					if(directUseThingID[i].ToString() == packId && FuBenUtil.isNormalScene())
					{
						if(packId != null && NewBieEquip.IsNeedShow(packId))
						{
							newToolId.Add(packId);
						}
						break;
					}
				}
			}
		}
		
		public static bool IsShowNewEquip(string packId){
			EquipVO eqp = MoreUtil.getVoById(packId) as EquipVO;
			EquipVO orgEqp;
			// Defaults to true, so the check passes when the slot for that part is empty.
			bool isPlayerBetter = true;// 角色装备较优
			if(eqp != null && PlayerInfoUtil.equipList.TryGetValue(eqp.part,out orgEqp)){
				// Needs strictly higher force: a new item at 500 against a worn item at 500 is not
				// shown.
				isPlayerBetter = IntensifyUtil.GetForce(eqp) > IntensifyUtil.GetForce(orgEqp);
			}
			return (eqp != null && eqp.career == PlayerData.getInstance().data.career && NewBieEquip.IsNeedShow(packId) && isPlayerBetter);
		}
		
		//更新任务状态
		public static void UpdateTask (int tid, int tState)
		{
			object obj = null;
			// Sets the fly-shoes marker on the first matching (task, state) pair; a non-matching
			// call leaves flag unchanged.
			for (int i = 0; i < flyShoesTaskIDs.Count; i++) {
				obj = flyShoesTaskIDs[i];
				if(tid == JsonUtil.getInt(obj, "0") && tState == JsonUtil.getInt(obj, "1")){
					flag = "GUI_flyShoes";
					return;
				}
			}
		}
		
		//接到指定的任务调用
		public static void AcceptTask (int taskID)
		{
			if(taskID == normalWingTaskID){
				int wingID = PlayerData.getInstance().data.wingId;
				// 1001 is the wing ID this class itself shows for the newbie wing task. Wing 1 is
				// offered only after FirstCharge has been opened.
				if(wingID == 0 || wingID == 1001) {
					if(!MainWinUtil.IsOpenedFunction("FirstCharge", false)) return;
					NewBieWingWindow.Show(1);
				}
			}
			if(taskID == newbieWingTaskID){
				if(PlayerData.getInstance().data.wingId == 0) {
					NewBieWingWindow.Show(1001);
					MainWinUtil.OpenFunction("newbieWing", true);
				}
				
			}
		}
		
		//接受了第一场战斗和使用技能的任务后调用
		public static void AcceptedTask(int taskID){
			if(taskID == useSkillTaskID || taskID == firstFightTaskID){
				if(GlobalVar.player == null) return;
				MoveToFight(taskID);
				// The use-skill task guides the career skill from GetGuideSkillID; the first-fight
				// task guides baseSkill. The ID also becomes curGuideFun.
				curGuideThingID = (taskID == useSkillTaskID ? GetGuideSkillID() : PlayerData.getInstance().baseSkill).ToString();
				curGuideFun = curGuideThingID;
				FrameTimerManager.getInstance("default").add(20, 1, SkillIconPanel.getInstance().ShowNewbie);
			}
		}
		
		//任务完成时调用
		public static void FinishTask (int taskID)
		{
			if(taskID == blessingOilTaskID){
				GuideUseBlessingOil();
			}else if(taskID == useSkillTaskID || taskID == firstFightTaskID){
				// GuideOver runs first, which also resumes funList, before the skill panel and the
				// overlay are closed.
				GuideOver();
				SkillIconPanel.getInstance().NewbieOver();
				if(NewBieWindow.isShow)NewBieWindow.destory();
			}else if(taskID == newbieWingTaskID){
				if(PlayerData.getInstance().data.wingId == 0) {
					NewBieWingWindow.Show(1001);
					MainWinUtil.OpenFunction("newbieWing", true);
				}
			}
		}
		
		
		//任务完成后检查有新手引导状态，然后跳转到引导状态
		public static void CheckNewbieAfterFuben ()
		{
			// The callback runs only in a normal scene and is cleared afterwards, so it fires
			// once.
			if(FuBenUtil.isNormalScene()){
				if(callBackAfterFuben != null){
					callBackAfterFuben();
					callBackAfterFuben = null;
				}
			}
		}
		
		public static string GetGuideModuleName ()
		{
			// Reads element 0 of the moduleName entry for the active guide.
			return JsonUtil.getString(MainWinUtil.GetModuleConfig(), curGuideFun + ".0");
		}
		
		public static string GetIconName (string module)
		{
			List<object> data = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("moduleName"), module) as List<object>;
			// Returns the third element when there is one, else null.
			if(data.Count > 2) return data[2].ToString();
			return null;
		}
		
		//生成任务指引时的文本
		public static string GetDesc (string name)
		{
			return JsonUtil.getString(config, name);
		}
		
		public static int GetGuideSkillID ()
		{
			object config = ConfigManager.getInstance().getMiniJson("newGuard");
			// Uses the same 0-based career index as InitNewBie.
			return JsonUtil.getInt(config, "newbieFirstSkill." + (PlayerData.getInstance().data.career - 1));
		}
		
		public static void MoveToFight (int tid)
		{
			TaskVO task = TaskControl.getInstance().getTaskVO(tid);
			TaskTrackVO vo = task.traceVO;
			// Rewrites the task's own route action to RolePlayer.SCENE before using it as the
			// world-map endpoint.
			vo.routeVO.action = RolePlayer.SCENE;//自动战斗
			WorldMapUtil.endPoint = vo.routeVO;
			WorldMapUtil.moveTo(WorldMapUtil.endPoint);
		}
		
		public static void GuideCloseWindow ()
		{
			// Does nothing until some code sets closeBtn.
			if(closeBtn != null){
				ShowGuiding(closeBtn, callBack, shapeType:0);
			}
		}

		//宠物新手指引
		private static void GuidePet ()
		{
			// Step 0 highlights the head image and calls GuidePet back. Step 1 marks the pet egg,
			// sets callBack to GuidePet and highlights Pack. Step 2 sets callBack to GuideOver and
			// shows the open-icon window.
			switch(curGuideStep++){
				case 0:
					AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
					ShowGuiding(GlobalVar.mainPanel.GetPlayerHeadImg(), GuidePet, shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
				case 1:
					callBack = GuidePet;
					curGuideThingID = petEggID;
					ShowGuiding(ExpPanel.getInstance().GetIcon("Pack"), shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
				case 2:
					callBack = GuideOver;
					NewBieOpenIconWindow.getInstance().show();
					break;
			}
		}
		
		private static void GuidePetFuse ()
		{
			switch(curGuideStep++){
				case 0:
					// With no fuse egg in the pack, it goes straight to the open-icon window;
					// otherwise NewBieEquip receives GuidePetFuse so that step 1 can run.
					if(PackListUtil.getInstance().getDragInfoVO(petFuseEggID).counts == 0){
						DebugManager.Log("背包中没有触发宠物融合的宠物蛋：" + petFuseEggID);
						NewBieOpenIconWindow.getInstance().show();
					}else {
						NewBieEquip.getInstance().showWindow(LanUtil.getValue(106001), petFuseEggID, LanUtil.getValue(100218), GuidePetFuse, false, true);
					}
					break;
				case 1: 
					NewBieOpenIconWindow.getInstance().show();
					break;
			}
		}
		
		//升级技能
		public static void GuideUpgradeSkill ()
		{
			// Both steps pass GuideUpgradeSkill as overCall, so a third call only increments the
			// step to 3.
			switch(curGuideStep++){
				case 0:
					curGuideFun = "skill";
					AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
					ShowGuiding(GlobalVar.mainPanel.GetPlayerHeadImg(), GuideUpgradeSkill, shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
				case 1:
					ShowGuiding(ExpPanel.getInstance().GetIcon("Role"), GuideUpgradeSkill, shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
			}
		}

		public static void GuideUseBlessingOil ()
		{
			// Outside a normal scene, the tips are deferred to callBackAfterFuben until
			// CheckNewbieAfterFuben runs.
			if(FuBenUtil.isNormalScene()) OpenPkTips();
			else callBackAfterFuben = OpenPkTips;
		}

		private static void OpenPkTips ()
		{
			curGuideFun = "201201016";
			PkTipsPopup.getInstance().show();
		}
		
		//强制跳转到某个tab
		public static void GuideToTab (string thingID, string module = "Pack", string guideName = null, bool isGuideClickHeadIcon = true)
		{
			curGuideThingID = thingID;
			curGuideFun = guideName;
			flag = module;
			// Skipping the head-icon step sets the step to 1; otherwise the step must already be 0
			// for the head image to be shown first.
			if(!isGuideClickHeadIcon) curGuideStep = 1;
			GuideToTab();
		}
		public static void GuideToTab ()
		{
			switch(curGuideStep++){
				case 0: 
					AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
					ShowGuiding(GlobalVar.mainPanel.GetPlayerHeadImg(), GuideToTab, shapeType:0, delayTime:MainWinUtil.flashShowTime);
					break;
				case 1:
					// flag selects which ExpPanel icon is highlighted; it defaults to "Pack".
					ShowGuiding(ExpPanel.getInstance().GetIcon(flag), shapeType:0, delayTime:MainWinUtil.flashShowTime); 
					break;
			}
		}

		public static void closeAllWin(){
			if (MallBuyWindow.instance != null) MallBuyWindow.getInstance().destroy();
			if (GlobalVar.player != null) GlobalVar.player.cancelAutoPath();
			if (chatMsgData.isOpenChatWindow) AppFacade.getInstance().SendNotification("chatOpenClose", 0);
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("area", -1, ModuleParam.ACTION_CLOSE));
			if (ShuShanWindow.IsOpen) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shuShan", -1, ModuleParam.ACTION_CLOSE));
			PopupUtil.closeAllWin();
			if (MyAlert.isWinShow) MyAlert.getInstance().destroy();
		}
		
		/**
		 * 当传送任务已接，但是并没有初始化新手指引相关数据
		 * & 当已经初始化新手指引数据后，每次更改任务状并做为转移条件后，
		 * 也需要检测该方法，以防止上面两个优先级高的情况因优先级 屏蔽了任务转移
		 */
		public static void transferByTaskId (int taskId, int state)
		{
			// Loads the config here too, because this may run before any other code has set it.
			if (NewBieUtil.config == null) {
				NewBieUtil.config = ConfigManager.getInstance().getMiniJson("newGuard");
			}
			Dictionary<string, object> item = JsonUtil.getMiniObject(NewBieUtil.config, taskId.ToString()) as Dictionary<string, object>;
			// Opens the transfer window only when the task has an entry, has not been handled yet,
			// and its configured state equals the given state.
			if(item != null && sceneChangeTaskIdList.IndexOf(taskId) < 0 && Convert.ToInt32(item["state"]) == state) {
				sceneChangeTaskIdList.Add(taskId);
				NewBieMapVo vo = new NewBieMapVo();
				vo.x = Convert.ToInt32(item["x"]);
				vo.y = Convert.ToInt32(item["y"]);
				vo.mapId = Convert.ToInt32(item["mapId"]);
				vo.mapName = WorldMapUtil.getCurrentMapName(vo.mapId);
				NewBieTransfer.getInstance().showWindow(vo);
			}
		}
		
		/**
		 * 有可能背包已经已经打开，也有可能是背包没有打开
		 */
		private static void putAll ()
		{
			// Equips every EquipVO currently listed in the pack, whether or not the pack window is
			// open.
			List<object> arr = PackListUtil.getInstance().GetEquipOnPack();
			foreach(var temp in arr){
				if (temp is EquipVO) PackUtil.getInstance().useThing(temp as EquipVO);
			}
		}
		
		public static void getDirectThing ()
		{
			for (int i = 0; i < newToolId.Count; i++)
			{
				// Removes later copies of each ID, scanning backwards: ["a","b","a","a"] becomes
				// ["a","b"].
				for (int j = newToolId.Count-1; j > i; j--)
				{
					if(newToolId[i] == newToolId[j])
					{
						newToolId.RemoveAt(j);
					}
				}
			}
			if(newToolId.Count > 0)
			{
				// Schedules showNewTools only when at least one ID is queued.
				FrameTimerManager.getInstance("default").add(20, 1, showNewTools);
			}
		}
		
		private static void showNewTools ()
		{
			for (int i = 0; i < newToolId.Count; i++)
			{
				curDirectUseThingID = newToolId[i];
				bool isShow = false;
				foreach(var temp in instanceList)
				{
					// An open window for the same item is updated in place, which avoids a
					// duplicate window.
					if(temp != null && temp.curId == curDirectUseThingID)
					{
						isShow = true;
						temp.UpdateData();
						break;
					}
				}
				if(!isShow) NewBieEquip.getInstance().showWindow("", curDirectUseThingID,LanUtil.getValue("106003"));
			}
			// Removes its own timer entry once every queued ID has been handled.
			FrameTimerManager.getInstance("default").remove(showNewTools);
		}
		
		//检查玩家当前副本的战力数值，需要触发功能时使用该方法
		public static void checkFighting ()
		{
			// Stops when player data or the thresholds are missing, or when the player is below
			// openZhaoYaoLevel.
			if (PlayerData.getInstance().data == null || openZhanYaoFight == null || PlayerData.getInstance().data.lvl < openZhaoYaoLevel)return;

			int index = GetZhanyaoFightingIndex();
			if(index > zhanyaoFightingIndex)
			{
				zhanyaoFightingIndex = index;
				// With sceneId above 20000, only isZhanyaoFightInFuben is set and no window is
				// shown.
				if(PlayerData.getInstance().data.sceneId > 20000){
					isZhanyaoFightInFuben = true;
				}else{
					isGuideZhanyaoByFighting = true;
					OpenNewZhanYaoByFighting();
				}
			}
		}
		
		private static void OpenNewZhanYaoByFighting ()
		{
			// Example: passPiece 2 and passChapter 3 give 19; index 16 gives 16 + 4 = 20 > 19, so
			// the window opens.
			if(zhanyaoFightingIndex + 4 > (passPiece - 1) * 16 + passChapter){
				NewBieFuben.getInstance().showWindow(LanUtil.getValue("106005"), false);
			}
		}
		
		private static int GetZhanyaoFightingIndex ()
		{
			// Counts consecutive thresholds met from the current index and stops at the first one
			// not met: thresholds [100, 200, 300], index 0 and fighting 250 give 2.
			var nextIndex = zhanyaoFightingIndex;
			int nowFight = PlayerData.getInstance().data.fighting;
			for(int i = zhanyaoFightingIndex; i < openZhanYaoFight.Count; i++){
				if(nowFight < Convert.ToInt32(openZhanYaoFight[i])) {
					break;
				}
				nextIndex++;
			}
			return nextIndex;
		}
		
		public static void closeOtherWin ()
		{
			// Closes a narrower set of windows than closeAllWin.
			if (chatMsgData.isOpenChatWindow) AppFacade.getInstance().SendNotification("chatOpenClose", 0);
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1, ModuleParam.ACTION_CLOSE));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenMopup", -1, ModuleParam.ACTION_CLOSE));
		}

		public static void destory ()
		{
			// GuideOver also pulls the next queued function before the window flags are cleared.
			GuideOver();
			NewBieWindow.isShow = false;
			NewBieOpenIconWindow.isShow = false;
		}
	}
}
