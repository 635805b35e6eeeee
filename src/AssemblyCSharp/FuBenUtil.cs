/*
 * Keeps the client's UI in step with the scene the player is in, and answers "which kind of scene
 * is this" from numeric scene ids. The single instance's updateScene resets the shared static
 * flags and inspects the FubenTypeVo of the scene being left. It then builds a new FubenTypeVo for
 * the new scene and walks a long else-if chain in which the first matching scene kind wins. That
 * branch sets exit and panel values on the vo and broadcasts notifications through AppFacade. Most
 * predicates fall back to PlayerData's stored scene id when given 0, and showExit, changeMpt and
 * rPlayerRevive handle the exit marker and map-data reloads that some of those scenes need.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FuBenUtil
	{
		/// <summary>
		/// Scene ids used for exact matches; several scene kinds are instead recognised by range or
		/// by integer division in the predicates further down.
		/// </summary>
		public const int FACTION_GUARD_SCENEID = 30001;
		public const int FIGHTING_READY_SCENE = 30101;
		public const int FIGHTING_SCENE = 30102;
		public const int XIAN_YU_ZHENG_BA = 30201;
		public const int FACTION_PROTECT = 30301;
		public const int FACTION_EXPRESS = 30401; //门派追击
		public const int TREASUREMAP_SCENEID = 10500;
		public const int MAIN_CITY = 10400;//主城
		public const int RI_YUE_ZHENG_HUI = 40003;
		public const int SHUSHAN = 40004;//蜀山论剑
		public const int TowardsWelkin = 40005;
		public const int AREA = 50001;
		public const int WORLD_BOSS = 40001;
		public const int GONG_BOSS = 40101; //勇者挑战
		public const int PUSH_BOSS = 40103;
		public const int PUSH_BOSS2 = 40113;		
		public const int LIPUSH_BOSS = 40104;
		public const int topWarSceneId = 40006;//高昌战役		
		public const int SELF_DELIVERY = 50201; //自由搬运
		public const int NEWBIE_FUBEN = 60100;//新手任务
		public const int NEWBIE_FUBEN2 = 60400; //沉梦新手引导
		/// <summary>
		/// Same value as TREASUREMAP_SCENEID, so a comparison against either constant matches the
		/// same scene.
		/// </summary>
		public const int FACTION_CAR_MAP = 10500; //搬镖
		public const int KILL_PEOPLE = 40007;//只能杀
		public const int HUNTER = 40008;//猎人变变变
		public const int MOUNTAINKING = 40010; //山大王
		public const int SPAN_LADDER = 70401; //天宫试炼
		public const int QUARTETCHASE = 25101; //四灵追击
		/// <summary>
		/// Inclusive upper bound paired with QUARTETCHASE: every id from 25101 through 25141 counts
		/// as this kind of scene.
		/// </summary>
		public const int QUARTETCHASEEND = 25141; //四灵追击
		public const int QUARTETRESCUE = 25201; //四灵救护
		public const int QUARTETESCAPE = 25301; //四灵逃逸
		/// <summary>
		/// Compared in updateScene against "taixu" and "zhuxian" to start a matching effect;
		/// updateScene never clears it, so it fires again on every later scene change until other
		/// code resets it.
		/// </summary>
		public static string dramaEffect;
		/// <summary>
		/// Set only by the AREA, FACTION_PROTECT and FACTION_EXPRESS branches, and cleared at the
		/// start of updateScene unless the stored scene is a ZhanYao one. A non-zero value at the
		/// end of updateScene lets the countdown panel be created.
		/// </summary>
		public static int fuBenId;
		public static int left_relive = 0;

		public static int chapter;
		public static int piece;
		/// <summary>
		/// When true while entering a scene that MapUtil.isBaseScene accepts, updateScene shows
		/// FubenFailTip; it is reset to false right after that check on every call.
		/// </summary>
		public static bool isfail = false;
		public static bool isFirstEnter = false;
		public static bool isGuiding = false;
		public static bool isCrossServer = false;
		public static bool isInXianYuZhengBa = false;
		public static bool isInFactionFighting = false;
		/// <summary>
		/// Unlike most flags, updateScene does not reset this one at the top. It has to survive
		/// into the chain so that the branch after FACTION_PROTECT can tell the player just left
		/// that scene and run its cleanup.
		/// </summary>
		public static bool isInFactionProtect = false;
		public static bool isWorldBoss = false;
		public static bool isSecondJump = false;
		public static bool isInArea = false;
		public static bool isInTowards = false;
		public static bool isInTopWar = false;
		public static bool isInGongBoss = false;
		public static bool isTaiXu = false; //是否是太虚秘境
		public static bool isInQuartetEscape = false;

		public static int strength;
		public static int left_strength_buy;

		/// <summary>
		/// Lazily created by getInstance and dropped by clear(), so the next getInstance after
		/// clear() starts with no vo.
		/// </summary>
		private static FuBenUtil instance;
		/// <summary>
		/// Describes the scene most recently passed to updateScene. Until updateScene replaces it,
		/// it still describes the previous scene, which is what the leave-scene checks rely on.
		/// </summary>
		private FubenTypeVo vo;
		public static bool isBeginWorldBoss;

		/// <summary>
		/// Returns the scene id from the last updateScene call, or 9999999 when none has happened
		/// since this instance was created.
		/// </summary>
		public int LastFubenID
		{
			get{
				if(vo != null)
					return vo.sceneId;
				else
					return 9999999;
			}
		}

		// 更新画面类型 如与神兽、等等 场景
		public void updateScene(int sceneId)
		{
			// These flags are recomputed for every scene, so they are cleared first and only the
			// matching branch below sets one back to true. isInFactionProtect, isInGongBoss and
			// isSecondJump are not touched here.
			isInXianYuZhengBa = false;
			isInFactionFighting = false;
			isWorldBoss = false;
			isInArea = false;
			isInTowards = false;
			isInTopWar = false;
			isTaiXu = false;
			isCrossServer = false;
			isInQuartetEscape = false;

			// Sent with true on every scene change. The TowardsWelkin and SPAN_LADDER branches
			// later send false, and that later notification is the one that stands.
			AppFacade.getInstance().SendNotification("HideSettingIcon",true);
			
			// Clears the tip panel's subviews before the scene is handled; the FACTION_EXPRESS and
			// SELF_DELIVERY branches fetch the panel again afterwards.
			FactionExpressTipPanel.GetInstance().DestroySubviews();
			if (sceneId == NEWBIE_FUBEN)
			{
				new DramaExeFuben0().start();
			}

			// This check and the next one must run before vo is replaced below, because here vo
			// still holds the scene being left and they clean up its boss head and alert.
			if (vo != null && vo.sceneId == FuBenUtil.WORLD_BOSS)
			{
				AppFacade.getInstance().SendNotification("hideBossHead");	
				ImageOperaAlert.getInstance().dispose();
			}

			if (vo != null && (FuBenUtil.isZhanYaoFuBen(vo.sceneId) || FuBenUtil.isZhuXianFuBen(vo.sceneId)))
			{
				AppFacade.getInstance().SendNotification("hideBossHead");
			}

			// Passing 0 makes the predicate read PlayerData's stored scene id. For example, a
			// stored id of 20305 gives 20305 / 100 == 203, so fuBenId is kept; any other stored id
			// clears it here, before the chain may set it again.
			if (!FuBenUtil.isZhanYaoFuBen(0))
			{
				FuBenUtil.fuBenId = 0;
			}
			
			// Entering a base scene shows the failure tip only if the previous scene ended in
			// failure. Entering any other scene tears down a leftover NewBieFuben instance if one
			// exists.
			if(MapUtil.isBaseScene(sceneId)){
				if(isfail){
					UICreate.create<FubenFailTip>(DataUtils.getMainUIGo, 0, 0, 0);
				} 
			}else{
				if(NewBieFuben.Instance != null){
					NewBieFuben.Instance.destroy();
				}
			}

			isfail = false;
			// Default hook icon state for the new scene; the Xianzhong, TaiXuMiShi and
			// TowardsWelkin paths send 0 or 4 afterwards to override it.
			AppFacade.getInstance().SendNotification("hookIconState", 1);
			// A fresh vo starts with fubenExitState 1. Branches overwrite it, and the final else
			// sets it to 0 for ordinary scenes.
			vo = new FubenTypeVo();
			vo.sceneId = sceneId;
			vo.fubenExitState = 1;
			if (sceneId == FuBenUtil.SHUSHAN) {
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shuShan", -1, ModuleParam.ACTION_CLOSE));
				vo.fubenExitState = 3;
				vo.showFuBenPanelIndex = 1;
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
			}else if ( isYouLinHeFuBen() || isDragonDen()) {
				AppFacade.getInstance().SendNotification("sFubenInfo");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.showFuBenPanelIndex = 1;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				AppFacade.getInstance().SendNotification("showMiniMap", false);
				TaskAndTeamPanel.instance.ShowActivity(false);
			}else if (sceneId == FuBenUtil.FACTION_GUARD_SCENEID) {
				vo.fubenExitState = 7;
				vo.showFuBenPanelIndex = 4;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction", -1, ModuleParam.ACTION_CLOSE));

				TopRightPanel.instance.IsOpen = false;
				TopRightPanel.instance.OpenActivityPanel();
			}else if (sceneId == FIGHTING_SCENE || sceneId == FIGHTING_READY_SCENE) {
				isInFactionFighting = true;
				FactionFightingUtil.refreshFightingScene();
				AppFacade.getInstance().SendNotification("showMiniMap", false);
				if (sceneId == FIGHTING_READY_SCENE) {
					vo.fubenExitState = 7;
					AppFacade.getInstance().SendNotification("fubenButton", vo);
				}
				vo.showFuBenPanelIndex = 0;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("hideTaskAndTeam", false);

				TopRightPanel.instance.IsOpen = false;
				TopRightPanel.instance.OpenActivityPanel();

				TaskAndTeamPanel.instance.Hide(true);
			}else if (sceneId == AREA)//大乱斗
            {
                FuBenUtil.fuBenId = AREA;
                isInArea = true;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("area", 0, ModuleParam.ACTION_CLOSE));
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("showFightingInfoPanel");
                // Player and pet each get one of two fixed directions chosen by which side of x =
                // 1000 they stand on. For example, x = 800 gives -5 and x = 1200 gives 170.
                if (GlobalVar.player != null)
                {
                    if (GlobalVar.player._currentPoint.x < 1000)
                    {
                        GlobalVar.player.direction = -5;
                    }
                    else
                    {
                        GlobalVar.player.direction = 170;
                    }

                    if (GlobalVar.player.pet != null)
                    {
                        if (GlobalVar.player.pet._currentPoint.x < 1000)
                        {
                            GlobalVar.player.pet.direction = -5;
                        }
                        else
                        {
                            GlobalVar.player.pet.direction = 170;
                        }
                    }
                }
                AppFacade.getInstance().SendNotification("hideNpcHead");
                AppFacade.getInstance().SendNotification("showMiniMap", false);
            }
            else if (sceneId != AREA && AreaUtil.isBeginGame)
            {
                FuBenUtil.fuBenId = 0;
                AreaUtil.isBeginGame = false;
                if (AreaUtil.haveClickBeStrongButton)
                {
                    AreaUtil.haveClickBeStrongButton = false;
                }
                else
                {
                    if (NpcTalkPopup.instance == null)
                    {
                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("area", 0, ModuleParam.ACTION_OPEN));
                    }
                }
                vo.showFuBenPanelIndex = 0;
                vo.fubenExitState = 0;
                resetToNormalScene();
            }
            else if (isBeiJiFuBen())
            {
				AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("showMiniMap", false);
                TaskAndTeamPanel.instance.ShowActivity(false);
            }
			else if (isZhanYaoFuBen()) {
				AppFacade.getInstance().SendNotification("sFubenInfo");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.showFuBenPanelIndex = 1;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				AppFacade.getInstance().SendNotification("showMiniMap", true);
				TaskAndTeamPanel.instance.ShowActivity(false);
			}
            else if (isCoupleFuben())
            {
				AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                UICreate.create<PoemInfoPanel>(DataUtils.getMainUIGo, 0, 0, 0);
            }
            else if (isFourxiangFuBen())
            {
				AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
				TaskAndTeamPanel.instance.ShowActivity(false);
				vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (isXianzhong())
            {
                AppFacade.getInstance().SendNotification("hookIconState", 0);
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("showMiniMap", true);
            }
            else if (isZhuXianFuBen())
            {
                // isHook still holds the value cached by the previous showExit call, because
                // showExit, which refreshes it, is called only on the next line.
                if(isHook)
                    HookControl.Instance.Start();
                showExit(false);
				AppFacade.getInstance().SendNotification("sFubenInfo");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 2;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("showMiniMap", false);
				TaskAndTeamPanel.instance.ShowActivity(false);
            }
            else if (isTaiXuMiShi())
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 3;
                vo.showFuBenPanelIndex = 4;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("showMiniMap", false);
                AppFacade.getInstance().SendNotification("hookIconState", 0);
                ExitEffect.showEffect = false;
            }
            else if (isShentai())
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 3;
                vo.showFuBenPanelIndex = 4;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("hookIconState", 1);
            }
            else if (isFaeries())
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 3;
                vo.showFuBenPanelIndex = 4;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("hookIconState", 1);
            }
            else if (isFactionSiegeFuben())
            {
                NewBieUtil.closeAllWin();
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 3;
                vo.showFuBenPanelIndex = 4;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (isNewBieFuBen())
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("showMiniMap", false);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (isTaiXuFuBen())
            {
				AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("showMiniMap", false);
                isTaiXu = true;
				TaskAndTeamPanel.instance.ShowActivity(false);
            }
            else if (isPeakEliminate() || isPeakPromot() || isFactionVS())
            {
                isCrossServer = true;
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                //只有门派装备比赛最后轮显示积分
                if (isFactionVS())
                    vo.showFuBenPanelIndex = 5; 
                else
                    vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                if (!isFactionVS())
                {
                    TaskAndTeamPanel.instance.ShowActivity(false);
                    AppFacade.getInstance().SendNotification("showMiniMap", false);
                }
            }
			else if (isBeastIsland()) {
				AppFacade.getInstance().SendNotification("sFubenInfo");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.showFuBenPanelIndex = 1;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				TaskAndTeamPanel.instance.ShowActivity(false);
			}
            else if (sceneId == XIAN_YU_ZHENG_BA)
            {
                isInXianYuZhengBa = true;
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 2;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                TaskAndTeamPanel.instance.Hide(true);
            }
			else if (sceneId == FACTION_PROTECT)//门派护镖
			{
				FuBenUtil.fuBenId = FACTION_PROTECT;
				isInFactionProtect = true;
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.showFuBenPanelIndex = 2;
				vo.fubenExitState = 3;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				TaskAndTeamPanel.instance.Hide(true); 
			}
			else if (sceneId != FACTION_PROTECT && isInFactionProtect)
			{
				FuBenUtil.fuBenId = 0;
				isInFactionProtect = false;
				
				if(FactionProtectTipPanel.isShow)
				{
					FactionProtectTipPanel.getInstance().destroy();
				}

				vo.showFuBenPanelIndex = 0;
				vo.fubenExitState = 0;
				resetToNormalScene();
			}
			else if (sceneId == FACTION_EXPRESS)//门派追缉
			{
				FuBenUtil.fuBenId = FACTION_EXPRESS;
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.showFuBenPanelIndex = 2;
				vo.fubenExitState = 3;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				AppFacade.getInstance().SendNotification("showMiniMap", true);
				FactionExpressTipPanel.GetInstance();
			}
			else if (sceneId == FuBenUtil.SELF_DELIVERY) //自由搬运
			{
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.fubenExitState = 3;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				AppFacade.getInstance().SendNotification("showMiniMap", true);
				FactionExpressTipPanel.GetInstance();
			}
			else if(sceneId == FuBenUtil.WORLD_BOSS){//时空
				AppFacade.getInstance().SendNotification("hideNpcHead");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				AppFacade.getInstance().SendNotification("hideTaskAndTeam", false);
				vo.showFuBenPanelIndex = 2;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				vo.fubenExitState = 3;
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				isWorldBoss = true;
			}
			else if(sceneId == FuBenUtil.RI_YUE_ZHENG_HUI){//日月征魂
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				AppFacade.getInstance().SendNotification("hideTaskAndTeam", false);
				vo.showFuBenPanelIndex = 2;
				AppFacade.getInstance().SendNotification("fubenFactionWarEnter", vo);
				vo.fubenExitState = 3;
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				TaskAndTeamPanel.instance.Hide(true);
			}
            else if(sceneId == FuBenUtil.TowardsWelkin)
            {
                isInTowards = true;
                AppFacade.getInstance().SendNotification("showMiniMap", false);
                AppFacade.getInstance().SendNotification("HideSettingIcon",false);
                WelkinWatchingStatue(ThingUtil.isWatchStatue);
                AppFacade.getInstance().SendNotification("hideTaskAndTeam", false);
            }
            else if (AIFuBenUtil.isAiFuBen(sceneId))
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("aiFuBen", 0, ModuleParam.ACTION_CLOSE));
				AppFacade.getInstance().SendNotification("sFubenInfo");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				vo.showFuBenPanelIndex = 1;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (isTopWar())
            {
                isInTopWar = true;
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("showMiniMap", false);
                TaskAndTeamPanel.instance.Hide(false);
            }
			else if (isZhenMoFuben()) {
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MagicTower", 0, ModuleParam.ACTION_CLOSE));
				AppFacade.getInstance().SendNotification("sFubenInfo");
				AppFacade.getInstance().SendNotification("hideTopMenu", false);
				AppFacade.getInstance().SendNotification("showMiniMap", true);
				vo.showFuBenPanelIndex = 1;
				vo.fubenExitState = 2;
				AppFacade.getInstance().SendNotification("fubenEnter", vo);
				AppFacade.getInstance().SendNotification("fubenButton", vo);
				TaskAndTeamPanel.instance.ShowActivity(false);
			}
            else if (sceneId == GONG_BOSS || sceneId == LIPUSH_BOSS)
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", -1, ModuleParam.ACTION_CLOSE));
                vo.fubenExitState = 3;
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("hideTopMenu", false);               
                if (sceneId == LIPUSH_BOSS)
                {
                    AppFacade.getInstance().SendNotification("hideTopMenu", true);
                    TopRightPanel.instance.IsOpen = false;
                    TopRightPanel.instance.OpenActivityPanel();
                }
                if (sceneId == GONG_BOSS)
                {
                    vo.showFuBenPanelIndex = 3;
                    AppFacade.getInstance().SendNotification("showMiniMap", false);
                }             
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
            }
            else if (sceneId == PUSH_BOSS || sceneId == PUSH_BOSS2)
            {
                AppFacade.getInstance().SendNotification("sCreatePanel",true);
            }
            else if (sceneId == KILL_PEOPLE)
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("showMiniMap", true);
                vo.showFuBenPanelIndex = 5;
                vo.fubenExitState = 2;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                TaskAndTeamPanel.instance.ShowActivity(false);
            }
            else if (sceneId == HUNTER)
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("showMiniMap", true);
                vo.showFuBenPanelIndex = 6;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Hunter", 0, ModuleParam.ACTION_CLOSE));
            }
            else if(isDemon())
            {
                AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("showMiniMap", true);
                vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (isBuryGod())
            {
                AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("showMiniMap", true);
                vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (isFiveElement())
            {
                AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("showMiniMap", true);
                vo.showFuBenPanelIndex = 1;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (sceneId == MOUNTAINKING)
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("hideTaskAndTeam", false);
                vo.showFuBenPanelIndex = 6;
                vo.fubenExitState = 3;
                AppFacade.getInstance().SendNotification("sJoinMountainKing", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                TaskAndTeamPanel.instance.Hide(true);
            }
            else if (sceneId == SPAN_LADDER)
            {
                PopupUtil.closeAllWin();
                // delayHook removes itself from the timer on its first run, so hooking is started
                // once for this entry rather than repeatedly.
                FrameTimerManager.getInstance().add(120, 0, delayHook);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpanLadder", 0, ModuleParam.ACTION_CLOSE));
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("HideSettingIcon",false);
                AppFacade.getInstance().SendNotification("showSpanLadderFightPanel");
                SpanLadderReadyGo.getInstance().showWindow();
                if (GlobalVar.player != null)
                {
                    if (GlobalVar.player._currentPoint.x < 1000)
                    {
                        GlobalVar.player.direction = -5;
                    }
                    else
                    {
                        GlobalVar.player.direction = 170;
                    }
                    
                    if(GlobalVar.player.pet != null)
                    {
                        if (GlobalVar.player.pet._currentPoint.x < 1000)
                        {
                            GlobalVar.player.pet.direction = -5;
                        }
                        else
                        {
                            GlobalVar.player.pet.direction = 170;
                        }
                    }
                }
                AppFacade.getInstance().SendNotification("hideNpcHead");
                AppFacade.getInstance().SendNotification("showMiniMap", false);
            }
            else if (sceneId >= QUARTETCHASE && sceneId <= QUARTETCHASEEND)
            {
                AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (sceneId == QUARTETRESCUE)
            {
                AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else if (sceneId == QUARTETESCAPE)
            {
                isInQuartetEscape = true;
                AppFacade.getInstance().SendNotification("sFubenInfo");
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
            }
            else
            {
				AppFacade.getInstance().SendNotification("sCreatePanel", false);
                vo.fubenExitState = 0;
                // 进入到普通场景
                if (PlayerData.getInstance().data.sceneId != FuBenUtil.PUSH_BOSS && PlayerData.getInstance().data.sceneId != FuBenUtil.PUSH_BOSS2)
                    resetToNormalScene();
                AppFacade.getInstance().SendNotification("showMiniMap", true);
                ExitEffect.showEffect = true; 
				TaskAndTeamPanel.instance.ShowActivity(true);
				TaskAndTeamPanel.instance.Hide(false);

                if (PlayerData.getInstance().data.sceneId == FuBenUtil.PUSH_BOSS || PlayerData.getInstance().data.sceneId == FuBenUtil.LIPUSH_BOSS || PlayerData.getInstance().data.sceneId == FuBenUtil.PUSH_BOSS2)
                    TaskAndTeamPanel.instance.Hide(true);
            }

            // Runs after the chain so that fuBenId reflects any branch that set it. The countdown
            // and star panels are created only when no instance of them exists yet, and the star
            // panel only for 2xxxx scenes.
            if (isFuben() || isFightingFuBen())
            {
                if (fuBenId != 0 && FubenCountDownPanel2.instance == null)
					UICreate.create<FubenCountDownPanel2>(DataUtils.getMainUIGo, 0, 0, 0);

				if (isFuben() && FubenStarPanel.instance == null)
                	UICreate.create<FubenStarPanel>(MainPanel.topRight, -160f, -58f, 0);
            }
			if(dramaEffect != null){
				if(dramaEffect == "taixu")  new TaiXuFubenEffect().start();
				if(dramaEffect == "zhuxian")  new ZhuXianFubenEffect().start();
			}
			// isFirstEnter is read but not reset here, so the tip check repeats on each scene
			// change while it stays true.
			if (isFirstEnter)
				ShowFirstTip();
			
        }

        /// <summary>
        /// Timer callback scheduled by the SPAN_LADDER branch; it unregisters itself after starting
        /// the hook.
        /// </summary>
        private void delayHook()
        {
            HookControl.Instance.Start();
            FrameTimerManager.getInstance().remove(delayHook);
        }
        
        /// <summary>
        /// 提示
        /// </summary>
		private void ShowFirstTip(){
			// Uses the stored scene id rather than any argument, so the tip shown follows
			// PlayerData.
			int sceneId = PlayerData.getInstance().data.sceneId;
			if (FirstTipDialog.IsNeedTip(sceneId))FirstTipDialog.Show(sceneId);
		}

        /// <summary>
        /// 通天塔观战模式设置状态
        /// </summary>
        /// <param name="isWatching"></param>
        private void WelkinWatchingStatue(bool isWatching)
        {
            // Watching uses exit state 4 and hook icon state 0; taking part uses exit state 5 and
            // hook icon state 4. Both send fubenEnter and fubenButton with panel index 1.
            if (isWatching)
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 4;
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("TowardsWelkinWatchingStatue", true);
                AppFacade.getInstance().SendNotification("hookIconState", 0);             
            }
            else
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                vo.fubenExitState = 5;
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("fubenEnter", vo);
                AppFacade.getInstance().SendNotification("fubenButton", vo);
                AppFacade.getInstance().SendNotification("TowardsWelkinWatchingStatue", false);
                AppFacade.getInstance().SendNotification("hookIconState", 4);
            }
        }


		/// <summary>
		/// 回到正常的主城、世界地图
		/// </summary>
		private void resetToNormalScene()
		{
			// Broadcasts the current vo, so callers set its exit state and panel index before
			// calling. Both callers in updateScene set 0 and 0, and the final else sets the exit
			// state to 0.
			AppFacade.getInstance().SendNotification("fubenButton", vo);
			AppFacade.getInstance().SendNotification("fubenEnter", vo);
			AppFacade.getInstance().SendNotification("hideTopMenu", true);
			AppFacade.getInstance().SendNotification("hide_VipIcon", true);
			AppFacade.getInstance().SendNotification("hideFightingInfoPanel");
			AppFacade.getInstance().SendNotification("hideSpanLadderFightPanel");
		}

        /// <summary>
        /// Shows or hides the exit marker, the thing registered under id 50. If its GameObject does
        /// not exist yet, it is loaded only when b is true. The "chuansong(Clone)" object is
        /// toggled only when that marker exists.
        /// </summary>
        public void showExit(bool b)
        {
            ExitEffect.showEffect = b;
            ExitEffect exitPoint = ThingUtil.getThingById(50) as ExitEffect;
            if (exitPoint != null)
            {
                if (exitPoint.self != null)
                    exitPoint.self.SetActive(b);
                else if (b)
                 {
                     exitPoint.loadBody();
                 }
                GameObject go = GameObject.Find("chuansong(Clone)");
                if (go != null)
                    go.SetActive(b);
            }
            // Caches the hooking state for updateScene's ZhuXian branch and, while hooking with an
            // exit present, schedules goExit to walk the player there.
            isHook = GlobalVar.hooking;
            if (isHook&&exitPoint!=null)
            {
                FrameTimerManager.getTimer().add(3, 1, goExit);
            }
        }

        /// <summary>
        /// Written only by showExit; read by updateScene before it calls showExit, so it reflects
        /// the previous call.
        /// </summary>
        private bool isHook = false;

        private void goExit()
        {
            // Re-checks the exit marker and hooking state when the timer fires, because either may
            // have changed since showExit scheduled this.
            ExitEffect exitPoint = ThingUtil.getThingById(50) as ExitEffect;
            if (exitPoint != null && GlobalVar.hooking)
                GlobalVar.player.moveToObject(new Vector2(exitPoint.data.px, exitPoint.data.py), RolePlayer.SCENE);
        }

        /// <summary>
        /// The gate reads the stored scene id, while the path uses the sceneId argument. For a
        /// scene source of 401, index 2 loads "/maps/s401/s401_2.mpt" and index -1 loads
        /// "/maps/s401/s401.mpt"; both finish in mptComplete.
        /// </summary>
        public void changeMpt(int sceneId, int index)
        {
            if (FuBenUtil.isWorldBossFuBen() || isBeiJiFuBen() || isNewBieFuBen() || isBeastIsland() || isFactionVS() || isMountainKing() || isBuryGod() || isQuartetEscape())
            {
                //加载场景的mpt文件
                if (index != -1)
                {
                    LoadManager.getInstance().LoadMpt(UrlManager.GetMptPath("/maps/s" + MapUtil.getSceneSrc(sceneId) + "/s" + MapUtil.getSceneSrc(sceneId) + "_" + index + ".mpt"), mptComplete);
                }
                else
                {
                    LoadManager.getInstance().LoadMpt(UrlManager.GetMptPath("/maps/s" + MapUtil.getSceneSrc(sceneId) + "/s" + MapUtil.getSceneSrc(sceneId) + ".mpt"), mptComplete);
                }
            }
        }

        private void mptComplete(LoadParam param)
        {
            // Copies the current map's id onto the freshly parsed data before registering it, so
            // the replacement keeps the same mapId while its contents come from the loaded bytes.
            MapData data = new MapData();
            data.mapId = MapUtil.mapData.mapId;
            data.read(param.byteArr);
            MapResource.getInstace().addMapData(data);
            MapUtil.mapData = data;
        }

		/// <summary>
		/// Here and in the other predicates taking a sceneId, 0 means "use PlayerData's stored id",
		/// so scene 0 itself cannot be tested. Integer division groups ids by hundreds: 20300 to
		/// 20399 match.
		/// </summary>
		public static bool isZhanYaoFuBen(int sceneId = 0) {
			if (sceneId == 0)
				sceneId = PlayerData.getInstance().data.sceneId;
			return sceneId / 100 == 203;
		}

		public static bool isArea(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            return sceneId == AREA;
        }

        public static bool isBeiJiFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;

            return sceneId / 100 == 202;
        }

        public static bool isFactionSiegeFuben()
        {
            return PlayerData.getInstance().data.sceneId == 30501;
        }

        public static bool isTaiXuMiShi()
        {
            return PlayerData.getInstance().data.sceneId == 30502;
        }


        /// <summary>
        /// Matches ids 20100 to 20199.
        /// </summary>
        public static bool isYouLinHeFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            return sceneId / 100 == 201;
        }

        /// <summary>
        /// Matches ids 20500 to 20699, two consecutive hundreds.
        /// </summary>
        public static bool isTaiXuFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            return sceneId / 100 == 205 || sceneId / 100 == 206;
        }

        /// <summary>
        /// Matches 60000 to 69999, which covers NEWBIE_FUBEN, NEWBIE_FUBEN2 and the 60200 id used
        /// by isShenHua.
        /// </summary>
        public static bool isNewBieFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            return sceneId / 10000 == 6;
        }

        /// <summary>
        /// Matches ids 20700 to 20899.
        /// </summary>
        public static bool isZhuXianFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            return sceneId / 100 == 207 || sceneId / 100 == 208;
        }

        public static bool isWorldBossFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
			return sceneId == FuBenUtil.WORLD_BOSS;
        }

        public static bool isFourxiangFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            // The second test covers 21000 to 21999, which includes the couple scene 21201 and the
            // 21101 to 21107 range also used by isGongBoss and isFengYing. In updateScene, earlier
            // branches decide which wins.
            return sceneId / 100 == 209 || sceneId / 1000 == 21;
        }

		public static bool isZhenMoFuben(int sceneId = 0)
		{
			// Inclusive range 28100 to 28740; isZhenMoLastFuben below accepts the subset 28700 to
			// 28740.
			int id = (sceneId == 0) ? PlayerData.getInstance().data.sceneId : sceneId;
			return id >= 28100 && id <= 28740;
		}

		public static bool isZhenMoLastFuben(int sceneId = 0)
		{
			int id = (sceneId == 0) ? PlayerData.getInstance().data.sceneId : sceneId;
			return id >= 28700 && id <= 28740;
		}

        public static bool isFightingFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            // Same id as FIGHTING_SCENE; FIGHTING_READY_SCENE does not match.
            return sceneId == 30102;
        }

        public static bool isSpanLadderFuBen(int sceneId = 0)
        {
            if (sceneId == 0)
                sceneId = PlayerData.getInstance().data.sceneId;
            // Same id as SPAN_LADDER.
            return sceneId == 70401;
        }
		
		public static bool isXianYuZhengBa()
		{
			// Unlike most predicates here, this one and isFactionGuard, isRiYueZenHui and
			// isMountainKing return false when PlayerData has no data instead of dereferencing it.
			return PlayerData.getInstance().data != null && PlayerData.getInstance().data.sceneId == XIAN_YU_ZHENG_BA;
		}

        public static bool isFactionVS()
        {
            return PlayerData.getInstance().data.sceneId == 70301;
        }
		
		public static bool isFactionGuard()
		{
			return PlayerData.getInstance().data != null && PlayerData.getInstance().data.sceneId == FuBenUtil.FACTION_GUARD_SCENEID;
		}

        public static bool isFuben()
        {
            // True for any id from 20000 to 29999; isNormalScene below does the same for 10000 to
            // 19999.
            return PlayerData.getInstance().data.sceneId / 10000 == 2;
        }

        public static bool isNormalScene()
        {
            return PlayerData.getInstance().data.sceneId / 10000 == 1;
        }

        public static bool isPeakEliminate()
        {
            // 70100 to 70199; isPeakPromot below covers 70200 to 70299.
            return PlayerData.getInstance().data.sceneId / 100 == 701;
        }

        public static bool isPeakPromot()
        {
            return PlayerData.getInstance().data.sceneId / 100 == 702;
        }

        public static bool isHunter()
        {
            return PlayerData.getInstance().data.sceneId == FuBenUtil.HUNTER;
        }

        public static bool isShushan()
        {
            return PlayerData.getInstance().data.sceneId == FuBenUtil.SHUSHAN;
        }

        public static bool isGongBoss()
        {
            // Also true for 21101 to 21107, the same range isFengYing checks on its own.
            return PlayerData.getInstance().data.sceneId == FuBenUtil.GONG_BOSS || PlayerData.getInstance().data.sceneId == FuBenUtil.LIPUSH_BOSS || (PlayerData.getInstance().data.sceneId >= 21101 && PlayerData.getInstance().data.sceneId <= 21107);
        }

        public static bool isKillPeople()
        {
            return PlayerData.getInstance().data.sceneId == FuBenUtil.KILL_PEOPLE;
        }

        public static bool isDemon()
        {
            // Inclusive ranges: 23000 to 23041 here, 24110 to 24141 for isBuryGod and 24000 to
            // 24041 for isFiveElement, which do not overlap.
            return (PlayerData.getInstance().data.sceneId >= 23000 && PlayerData.getInstance().data.sceneId <=23041);
        }
        public static bool isBuryGod()
        {
            return (PlayerData.getInstance().data.sceneId >= 24110 && PlayerData.getInstance().data.sceneId <=24141);
        }
        public static bool isFiveElement()
        {
            return (PlayerData.getInstance().data.sceneId >= 24000 && PlayerData.getInstance().data.sceneId <= 24041);
        }

        public static bool isShentai()
        {
            return PlayerData.getInstance().data.sceneId == 40009;
        }
        public static bool isFaeries()
        {
            return PlayerData.getInstance().data.sceneId == 40011;
        }

        public static bool isXianzhong()
        {
            return PlayerData.getInstance().data.sceneId == 50101;
        }

        public static bool isTowardsWelkin()
        {
            return PlayerData.getInstance().data.sceneId == FuBenUtil.TowardsWelkin;
        }

        public static bool isTopWar()
        {
            return PlayerData.getInstance().data.sceneId == topWarSceneId;
        }

        public static bool isBeastIsland()
        {
            // Matches 20400 to 20499; isDragonDen below matches 22000 to 22099.
            return PlayerData.getInstance().data.sceneId / 100 == 204;
        }
        //龙渊洞
        public static bool isDragonDen()
        {
            return PlayerData.getInstance().data.sceneId / 100 == 220;
        }

        public static bool isMainCity()
        {
            return PlayerData.getInstance().data.sceneId == FuBenUtil.MAIN_CITY;
        }
        public static bool isShenHua()
        {
            return PlayerData.getInstance().data.sceneId == 60200;
        }
        public static bool isFactionGuardScene()
        {
            return PlayerData.getInstance().data.sceneId == FuBenUtil.FACTION_GUARD_SCENEID;
        }
        public static bool isCoupleFuben()
        {
            return PlayerData.getInstance().data.sceneId == 21201;
        }
        public static bool isFengYing()
        {
            return PlayerData.getInstance().data.sceneId >= 21101 && PlayerData.getInstance().data.sceneId <= 21107;
        }
		public static bool isInFactionExpress()
		{
			return PlayerData.getInstance().data.sceneId == FuBenUtil.FACTION_EXPRESS;
		}

		public static bool isInSelfDelivery() //自由搬运
		{
			return PlayerData.getInstance().data.sceneId == FuBenUtil.SELF_DELIVERY;
		}

		/// <summary>
		/// Not synchronised: creation is a plain null check, and clear() sets instance back to
		/// null.
		/// </summary>
		public static FuBenUtil getInstance ()
		{
			if (instance == null)
						instance = new FuBenUtil ();
		
			return instance;
		}
		public static bool isRiYueZenHui() {
			return PlayerData.getInstance ().data != null && PlayerData.getInstance ().data.sceneId == RI_YUE_ZHENG_HUI;
		}

		public static bool isMountainKing()
		{
			return PlayerData.getInstance().data != null && PlayerData.getInstance().data.sceneId == MOUNTAINKING;
		}

		public static bool isQuartetChase(int sceneId = 0)
		{
			if (sceneId == 0)
				sceneId = PlayerData.getInstance().data.sceneId;
			// Inclusive on both ends, the same range updateScene tests inline.
			return sceneId >= QUARTETCHASE && sceneId <= QUARTETCHASEEND;
		}

		public static bool isQuartetResuce(int sceneId = 0)
		{
			if (sceneId == 0)
				sceneId = PlayerData.getInstance().data.sceneId;
			return sceneId == QUARTETRESCUE;
		}

		public static bool isQuartetEscape(int sceneId = 0)
		{
			if (sceneId == 0)
				sceneId = PlayerData.getInstance().data.sceneId;
			return sceneId == QUARTETESCAPE;
		}

		public static void sFubenRankData(int pageType) {
			// Does nothing outside XIAN_YU_ZHENG_BA. There it requests the rank page that
			// HegemontUtil derives from pageType.
			if (PlayerData.getInstance().data.sceneId == XIAN_YU_ZHENG_BA) {
				AppFacade.getInstance().SendNotification("sHegemontAllRank",HegemontUtil.getfubenRankNextPage(pageType));
			}
		}

        /// <summary>
        /// 是否可跳
        /// </summary>
        /// <returns></returns>
        public static bool canJump(float endX, float endY)
        {
            // Both axes must be strictly within 40 units. For example, player (100, 100) and end
            // (139, 60) give 39 and 40, so the result is false.
            if (DataUtils.absFloat(GlobalVar.player._currentPoint.x - endX) < 40 && DataUtils.absFloat(GlobalVar.player._currentPoint.y - endY) < 40)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 为了不崩
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public static bool canRemoveThing(ThingPlayer player)
        {
            // The only case that refuses removal is a JumpEffect in the world boss scene;
            // everything else may be removed.
            if (isWorldBossFuBen(PlayerData.getInstance().data.sceneId) && player is JumpEffect)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 人物复活
        /// </summary>
        public static void rPlayerRevive()
        {
            if (isWorldBossFuBen(PlayerData.getInstance().data.sceneId))
            {
                // Picks the map data from where the player revives. With endPoint.x 2000, px 1900
                // is below 1950, so the index-2 file loads and jumping is cleared; px 1960 loads
                // the base file. changeMpt's gate accepts this because the stored scene is the
                // world boss.
                if (PlayerData.getInstance().data.px < WorldBossUtil.endPoint.x - 50)
                {
                    FuBenUtil.getInstance().changeMpt(FuBenUtil.WORLD_BOSS, 2);
                    WorldBossUtil.isJumping = false;
                }
                else
                {
                    FuBenUtil.getInstance().changeMpt(FuBenUtil.WORLD_BOSS, -1);
                }

            }
        }
        public static bool canVisible()
        {
            // Mixes flags set by updateScene (isInArea, isInTowards) with direct tests of the
            // stored scene id, so the result follows whichever source each check uses.
            if (isInArea)
            {
                return false;
            }
            else if (PlayerData.getInstance().data.sceneId == FIGHTING_SCENE)
            {
                return false;
            }
            else if (isInTowards)
            {
                return false;
            }
            else if (isSpanLadderFuBen())
            {
                return false;
            }
            return true;
        }

        public static void clear()
        {
            // Resets per-session state and drops the instance along with its vo. Flags not listed,
            // such as isInFactionProtect, isCrossServer and isInGongBoss, keep their values.
            fuBenId = 0;
            left_relive = 0;
            isfail = false;
            instance = null;
            isInArea = false;
            isInXianYuZhengBa = false;
            isInFactionFighting = false;
            isWorldBoss = false;
            isInTowards = false;
            isInTopWar = false;
            isTaiXu = false;
            isInQuartetEscape = false;

        }
    }
}
