/*
 * Builds and drives the in-game main HUD. The constructor creates a root GameObject under the main
 * UI root and gives it a UIPanel depth, then lays out widgets relative to six static screen
 * anchors: player, NPC and boss heads, skills, minimap, task/team list, buffs, icons, chat and
 * joystick. The remaining methods mostly forward an update to one child panel or switch groups of
 * them on or off. Two flags control visibility across calls. isShowFightinfo is set while a fight
 * or span-ladder panel replaces the normal HUD and keeps ordinary NPC heads hidden. The static
 * isShowIconState makes hideEveryThing act only on a real change. Countdown labels and short-lived
 * loaded effects are made on demand and removed by TimeManager and FrameTimerManager callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MainPanel
{
    /// <summary>
    /// Root GameObject made in the constructor; child panels, loaded effects and the towards-welkin
    /// info panel are parented to it.
    /// </summary>
    GameObject gameObject;
    /// <summary>
    /// Screen anchors that initUI reads to place widgets. All six are dereferenced there, so they
    /// must be assigned before a MainPanel is constructed. They are static, so every instance
    /// shares them.
    /// </summary>
    public static GameObject topLeft;
    public static GameObject topRight;
    public static GameObject topMiddle;
    public static GameObject bottomLeft;
    public static GameObject bottomRight;
    public static GameObject bottomMiddle;
    /// <summary>
    /// Backing field for topRightP. Many forwarders below use it without a null check, so they rely
    /// on initUI having run.
    /// </summary>
    TopRightPanel topRightPanel;
    public PlayerPanel playerPanel;
    public NpcHeadPanel npcPanel;
    BossHeadPanel bossPanel;
    SkillIconPanel skillPanel;
    TaskAndTeamPanel taskAndTeamPanel;
    FightingInfoPanel fightingInfoPanel;
    SpanLadderFightPanel spanLadderFightPanel;
    TowardsWelkinInfoPanel TWInfoPanel;
    MiniMapPanel miniMap;
    TabThingIcon tabIcon;
    IconPanel iconPanel;
    PingTips pingTips;
    GameObject chatPrefabs;
    GameObject chatGO;
    GameObject joystick;
    /// <summary>
    /// Resting local position of the joystick. showJoystick captures it the first time it hides the
    /// joystick while joyPx is still zero, and uses it as the origin of the hide slide.
    /// </summary>
    float joyPx;
    float joyPy;
    float joyPz;
    public BuffPanel buffPanel;
    public TopRightPanel topRightP
    {
        get { return topRightPanel; }
    }
    UILabel timeLabel;
    UILabel voteLabel;
    UILabel watchLabel;

    int totalNum;

    //聚宝天降
    GameObject wealthyFromSkyEffect;

    bool isShowBottom = false;
    /// <summary>
    /// True while the fighting-info or span-ladder panel replaces the normal HUD. showNpcHead
    /// checks it to keep non-boss NPC heads hidden during that time.
    /// </summary>
    bool isShowFightinfo = false;

    /// <summary>
    /// Static record of whether hideEveryThing last showed (true) or hid (false) the HUD. It starts
    /// true, so a first call with type 1 returns at once.
    /// </summary>
    public static bool isShowIconState = true;

    /// <summary>
    /// Order matters here. The root copies the main UI object's layer and parent before any child
    /// is added. getMainPanelGo is published and mainUIDepth is reset to 0, so this panel takes the
    /// first depth from getMainPanelNextDepth. Only then does initUI build the children.
    /// </summary>
    public MainPanel()
    {
        new MainWinUtil();
        AppFacade.getInstance().RegisterMediator(new MainWinMediaor(this));
        GameObject mainUIGo = DataUtils.getMainUIGo;
        gameObject = new GameObject();
        gameObject.name = "mainPanel";
        // Copying the layer keeps the root and its children on the same layer as the main UI,
        // which the camera uses to decide what to draw.
        gameObject.layer = mainUIGo.layer;
        gameObject.transform.parent = mainUIGo.transform;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        DataUtils.getMainPanelGo = gameObject;
        MainWinUtil.mainUIDepth = 0;
        UIPanel panel = gameObject.AddComponent<UIPanel>();
        panel.depth = MainWinUtil.getMainPanelNextDepth();

        initUI();
        OperateAlert.getInstance().Dispose();
    }

    /// <summary>
    /// Each widget is placed as an offset from an anchor's localPosition, truncated to int. For
    /// example, with topLeft at (-480, 320) the player panel sits at (-470, 320), the NPC head at
    /// (-120, 320) and the boss head at (60, 260). The minimap is parented to the main UI object,
    /// not this root. The tab icon and joystick become children of the bottomRight and bottomLeft
    /// anchors.
    /// </summary>
    void initUI()
    {
        playerPanel = new PlayerPanel(gameObject);
        int x = (int)topLeft.transform.localPosition.x + 10;
        int y = (int)topLeft.transform.localPosition.y + 0;
        playerPanel.setLocation(x, y, -10);

        npcPanel = new NpcHeadPanel(gameObject);
        int nx = (int)topLeft.transform.localPosition.x + 360;
        int ny = (int)topLeft.transform.localPosition.y + 0;
        npcPanel.setLocation(nx, ny, 0);
        npcPanel.setVisible(false);

        bossPanel = new BossHeadPanel(gameObject);
        int dx = (int)topLeft.transform.localPosition.x + 540;
        int dy = (int)topLeft.transform.localPosition.y - 60;
        bossPanel.setLocation(dx, dy, 0);
        bossPanel.setVisible(false);

        // x follows topLeft but y follows bottomLeft, so the ping tips sit 33 units (51 - 18)
        // above the bottom-left anchor's height.
        pingTips = UICreate.create<PingTips>(gameObject, topLeft.transform.localPosition.x + 10,
            bottomLeft.transform.localPosition.y + 51 - 18, 0);

        ///////////////////////////////////底部//////////////////////
        skillPanel = new SkillIconPanel(gameObject);
        int sx = (int)bottomRight.transform.localPosition.x - 80;
        int sy = (int)bottomRight.transform.localPosition.y + 65 + 20;
        skillPanel.setLocation(sx, sy, 0);
        ///////////////////////////////////右侧上方//////////////////////
        int rx = (int)topRight.transform.localPosition.x;
        int ry = (int)topRight.transform.localPosition.y;
        // Minimap centre is 74 left of and 85 below (68 + 17) the top-right anchor; the top-right
        // panel starts 160 left of that anchor.
        miniMap = UICreate.create<MiniMapPanel>(DataUtils.getMainUIGo, rx - 74, ry - 68 - 17, 0);
        topRightPanel = new TopRightPanel(gameObject);
        int tx = rx - 160;
        int ty = ry;
        topRightPanel.setLocation(tx, ty, 0);
        ///////////////////////////////////左侧中方//////////////////////
        taskAndTeamPanel = new TaskAndTeamPanel(gameObject);
        int lx = (int)topLeft.transform.localPosition.x;
        // y is the player panel's y, so the task/team panel sits 220 below the top-left anchor and
        // 8 further left.
        int ly = y - 220;
        taskAndTeamPanel.setLocation(lx - 8, ly, 0);
        ///////////////////////////////////摇杆条//////////////////////
        tabIcon = UICreate.create<TabThingIcon>(bottomRight, 0, 0, 0);
        ///////////////////////////////////气血条BUFF/////////////////////
        buffPanel = new BuffPanel(gameObject);
        int mx = (int)bottomMiddle.transform.localPosition.x - 100;
        int my = (int)bottomMiddle.transform.localPosition.y + 110;
        buffPanel.setLocation(mx, my, 0);

        Joystick js = UICreate.create<Joystick>(bottomLeft, 0, 0, 0);
        // Every joystick callback goes to onPress, which can cancel a skill that is being
        // prepared.
        js.onClick = onPress;
        this.joystick = js.gameObject;

        chatGO = ChatUtil.initChatPrefab(topMiddle.transform);

        iconPanel = new IconPanel(gameObject);
        int iconX = 0;
        // Places the icon row 160 UI units above the bottom screen edge. With Screen.height 720
        // and scaleRatio 1, y is -360 + 160 = -200.
        int iconY = (int)(-Screen.height / (2 * GlobalVar.scaleRatio)) + 160;
        iconPanel.setLocation(iconX, iconY, 0);
    }

    /// <summary>
    /// 副本信息面板
    /// </summary>
    /// <param name="isShow"></param>
    void showOrHideFightingInfoPanel(bool isShow)
    {
        // Adds the FightingInfoPanel component on the first show and disposes and forgets it on
        // hide. A repeated show while it exists does nothing, and the next show after a hide
        // builds a fresh one. The panel is placed at x 0 and the top-left anchor's y.
        if (fightingInfoPanel == null && isShow)
        {
            fightingInfoPanel = gameObject.AddComponent<FightingInfoPanel>();
            int _x = (int)topLeft.transform.localPosition.x + (int)(GlobalVar.fullScreenWidth - 960+85) / 2;
            int _y = (int)topLeft.transform.localPosition.y;
            fightingInfoPanel.setLocation(0, _y, 0);
            fightingInfoPanel.setVisible(true);
        }
        if (!isShow && fightingInfoPanel != null)
        {
            fightingInfoPanel.setVisible(false);
            fightingInfoPanel.dispose();
            fightingInfoPanel = null;
        }        
    }

    void showOrHideSpanLadderFightPanel(bool isShow)
    {
        // Same create-on-show, dispose-on-hide lifecycle as showOrHideFightingInfoPanel, applied
        // to SpanLadderFightPanel.
        if (spanLadderFightPanel == null && isShow)
        {
            spanLadderFightPanel = gameObject.AddComponent<SpanLadderFightPanel>();
            int _x = (int)topLeft.transform.localPosition.x + (int)(GlobalVar.fullScreenWidth - 960 + 85) / 2;
            int _y = (int)topLeft.transform.localPosition.y;
            spanLadderFightPanel.setLocation(0, _y, 0);
            spanLadderFightPanel.setVisible(true);
        }
        if (!isShow && spanLadderFightPanel != null)
        {
            spanLadderFightPanel.setVisible(false);
            spanLadderFightPanel.dispose();
            spanLadderFightPanel = null;
        }        
    }

    public void tabIconClick()
    {
        if (tabIcon != null)
        {
            tabIcon.changClick();
        }
    }

    /// <summary>
    /// Matches the joystick's onClick signature; both arguments are ignored. Each callback stops a
    /// running SkillPrepare production.
    /// </summary>
    void onPress(GameObject g, bool b)
    {
        if (SkillPrepare.instance != null && SkillPrepare.instance.ProduceIsRunning())
            SkillPrepare.instance.stop(false, false);            
    }

    /// <summary>
    /// Upgrading VIP also refreshes the top-right award panel, not only the player's badge.
    /// </summary>
    public void upgradeVipType()
    {
        playerPanel.upgradeVIPType();
        topRightPanel.refreshAwardPanel();

    }

    public void changeVipType(int vipType)
    {
        playerPanel.changeVIPtype(vipType);
    }

    public void updateContract(int leftTick)
    {
        playerPanel.updateContract(leftTick);
    }

    public void updatePlayerHp()
    {
        playerPanel.updatePlayerHp();
    }

    internal void updatePlayerMp(int body)
    {
        playerPanel.updatePlayerMp(body);
    }

    /// <summary>
    /// Refreshes the player panel, then the shared ExpProgress bar.
    /// </summary>
    public void refreshRoleData()
    {
        playerPanel.refreshData();
        ExpProgress.getInstance().updateData();
    }

    /// <summary>
    /// 显示经验面板
    /// </summary>
    public void showExpPanel(int z)
    {
        ExpPanel.getInstance().callShow(z);
    }

    public void hideExpPanel()
    {
        ExpPanel.getInstance().hide();
    }

    /// <summary>
    /// 左边显示NPC头像方法
    /// </summary>
    /// <param name="body"></param>
    public void showNpcHead(ThingData body)
    {
        // Inside an area no head is shown. A body whose AnData.boss is non-zero always goes to the
        // boss head. Other bodies are dropped while isShowFightinfo is set; otherwise the boss
        // head is hidden and the NPC head is shown only if MainWinUtil.canSelected accepts the
        // body. body must be an AnData: the as-cast gives null for any other type, and reading
        // boss then throws.
        if (FuBenUtil.isInArea)
        {
            return;
        }
        if ((body as AnData).boss != 0)
        {
            showBossHead(body);
        }
        else
        {
			if (isShowFightinfo == true) 
			{
				return ;
			}
			hideBossHead();
            if (MainWinUtil.canSelected(body))
            {
                npcPanel.refreshData(body);
                npcPanel.setVisible(true);
            }
        }
    }

    /// <summary>
    /// 显示BOSS头像左边
    /// </summary>
    /// <param name="body"></param>
    public void showBossHead(ThingData body)
    {
        // Hides the NPC head first so only one head shows. In Shushan the boss id goes to the open
        // ShuShanInfoPanel; if that panel does not exist, the killer id is stored in its static
        // killerID field instead.
        npcPanel.setVisible(false);
        bossPanel.setVisible(true);
        bossPanel.refreshData(body);
        if (FuBenUtil.isShushan())
        {
            if (ShuShanInfoPanel.instance != null)
            {
                ShuShanInfoPanel.instance.updateBossKillerInfoByBossID(body.roleId);
            }
            else
            {
                ShuShanInfoPanel.killerID = ShuShanUtil.GetKillerID(body.roleId);
            }
        }
        if(FuBenUtil.isGongBoss())
        {
        }
    }

    /// <summary>
    /// 隐藏BOSS头像
    /// </summary>
    public void hideBossHead()
    {
        // Besides hiding the boss head, resets the boss-killer display of the Shushan and
        // boss-scene panels by passing boss id 0. Panels that do not exist are skipped.
        if (bossPanel != null)
        {
            bossPanel.setVisible(false);
        }
        if (ShuShanInfoPanel.instance != null)
        {
            ShuShanInfoPanel.instance.updateBossKillerInfoByBossID(0);
        }
        if(BossInfoPanel.instance != null)
        {
        }
        if (BossScenePanel.instance != null)
            BossScenePanel.instance.updateBossKillerInfoByBossID(0);
    }

    /// <summary>
    /// 隐藏NPC头像
    /// </summary>
    public void hideNpcHead()
    {
        npcPanel.setVisible(false);
    }

    /// <summary>
    /// 右边活动功能模块
    /// </summary>
    /// <param name="b"></param>
    public void showTopMenu(bool b)
    {
        if (topRightPanel != null)
            topRightPanel.showMenu(b);
    }

    /// <summary>
    /// 显示VIP
    /// </summary>
    /// <param name="show"></param>
    public void showVip(bool show)
    {
        playerPanel.showVip(show);
    }

    /// <summary>
    /// 显示隐藏任务与队伍
    /// </summary>
    /// <param name="isShow"></param>
    public void showTaskAndTeam(bool isShow = false)
    {
        taskAndTeamPanel.show(isShow);
    }

    public void updateNpcHp(AnData data)
    {
        // Routes an HP update by the boss flag. For a non-boss the boss head is hidden. The NPC
        // head is made visible only outside areas, fighting dungeons and span-ladder dungeons, but
        // its HP data is set in every case.
        if (data.boss != 0)
        {
            npcPanel.setVisible(false);
            bossPanel.setHpData(data.hp);
        }
        else
        {
            bossPanel.setVisible(false);
            if (!FuBenUtil.isInArea && !FuBenUtil.isFightingFuBen(0)&&!FuBenUtil.isSpanLadderFuBen(0))
            {
                npcPanel.setVisible(true);
            }
            npcPanel.setHpData(data);
        }
    }

    public void showBossSkillBar(Proto80400213 s)
    {
        bossPanel.showSkillBar(s);
    }

    public void updateActListIcon(object data)
    {
		// Forwards activity-list data to the top-right panel.
		topRightPanel.updateActitvityIcon (data);
    }
    public void updateWelfareIcon(object data)
    {
        // AwardPanel notifications are dropped when no AwardPanel instance exists.
        if (AwardPanel.instance != null)
            AwardPanel.instance.updateWelfareIcon(data);
    }
    public void onlineAwardNoti(object data)
    {
        if (AwardPanel.instance != null)
            AwardPanel.instance.onlineAwardNoti(data);
    }
    public void updateLoginGiftIcon(object data)
    {
        topRightPanel.updateLoginGift(data);
    }
    public void welfareNoti(object data)
    {
        if (AwardPanel.instance != null)
            AwardPanel.instance.welfareNoti(data);
    }

    public void hideTaskTishi(bool b)
    {
    }

    public void lvlUp()
    {
        topRightPanel.lvlUp();
    }

    public void hideDownIcon()
    {
        topRightPanel.hideDownIcon();
    }

    public void onNoTask(int data)
    {

    }

    public void rAreaBegin()
    {
        // Pushes the faction fight's remaining time into the fighting-info countdown. This happens
        // only while that panel exists and is showing and FactionFightingUtil has fight data.
        if (fightingInfoPanel != null && fightingInfoPanel._show && FactionFightingUtil.fightingData != null)
        {
            fightingInfoPanel.setCountDown(FactionFightingUtil.fightingData.leftTime);
        }
    }

    public void showIcon(IconVo data)
    {
        if (iconPanel != null)
        {
            iconPanel.setData(data);
        }
    }

    public void removeIcon(string type)
    {
        if (iconPanel != null)
        {
            iconPanel.removeIcon(type);
        }
    }

    public void updateMapLabel(int sceneId)
    {
        if (topRightPanel != null)
        {
            topRightPanel.updateMapLabel(sceneId);
        }
    }

    public void showFactionWarInfo(FubenTypeVo s)
    {
        // Panel index 2 swaps the task/team list for the faction-war rank panel. Any other index
        // hides that rank panel and shows task/team. In both cases the task/team panel is switched
        // to dungeon s.
        if (s.showFuBenPanelIndex == 2)
        {
            showTaskAndTeam(false);
            FubenRankUtil.showFactionWarPanel(true);
        }
        else
        {
            FubenRankUtil.showFactionWarPanel(false);
            showTaskAndTeam(true);
        }
        taskAndTeamPanel.switchToFuben(s);
    }

    public void showMountainKingInfo(FubenTypeVo s)
    {
        // Same swap as showFactionWarInfo, but index 6 selects the mountain-king rank panel.
        if (s.showFuBenPanelIndex == 6)
        {
            showTaskAndTeam(false);
            FubenRankUtil.showMountainKingPanel(true);
        }
        else
        {
            FubenRankUtil.showMountainKingPanel(false);
            showTaskAndTeam(true);
        }
        taskAndTeamPanel.switchToFuben(s);
    }

    public void showFubenInfo(FubenTypeVo s)
    {
        // Same swap with index 2 and the general dungeon rank panel.
        if (s.showFuBenPanelIndex == 2)
        {
            showTaskAndTeam(false);
            FubenRankUtil.showPanel(true);
        }
        else
        {
            FubenRankUtil.showPanel(false);
            showTaskAndTeam(true);
        }
        taskAndTeamPanel.switchToFuben(s);
    }

    public void fubenExitState(FubenTypeVo s)
    {
        topRightPanel.fubenExitState(s);
    }

    /// <summary>
    /// 显示战斗信息
    /// </summary>
    public void showFihgtingInfo()
    {
        // Hides the player, NPC, top-right, task/team, icon and chat widgets, then creates the
        // fighting-info panel. That call must come before setData, because fightingInfoPanel stays
        // null until it runs. Data is loaded except in area 0, and isShowFightinfo is raised last.
        playerPanel.setVisible(false);
        npcPanel.setVisible(false);
        topRightPanel.setVisible(false);
        taskAndTeamPanel.show(false);

        iconPanel.setVisible(false);
        chatGO.gameObject.SetActive(false);
        showOrHideFightingInfoPanel(true);

        if (!FuBenUtil.isArea(0))
            fightingInfoPanel.setData();

        isShowFightinfo = true;
    }
    internal void showSpanLadderFightPanel()
    {
        // Like showFihgtingInfo but uses the span-ladder panel. The top-right panel is left as it
        // is, and data is loaded separately through setSpanLadderFightData.
        playerPanel.setVisible(false);
        npcPanel.setVisible(false);
        taskAndTeamPanel.show(false);

        iconPanel.setVisible(false);
        chatGO.gameObject.SetActive(false);
        showOrHideSpanLadderFightPanel(true);
        
        isShowFightinfo = true;
    }
    /// <summary>
    /// 取消战斗信息
    /// </summary>
    public void removeFihgtingInfo()
    {
        // Restores every widget hidden by showFihgtingInfo and turns the NPC head's contents back
        // on. Then disposes the fighting-info panel and clears isShowFightinfo.
        playerPanel.setVisible(true);
        npcPanel.setVisible(true);
        npcPanel.showEverything(true);
        topRightPanel.setVisible(true);
        taskAndTeamPanel.show(true);

        iconPanel.setVisible(true);
        chatGO.gameObject.SetActive(true);
        showOrHideFightingInfoPanel(false);
        isShowFightinfo = false;
    }
    public void removeSpanLadderFightPanel()
    {
    // Also shows the top-right panel, which showSpanLadderFightPanel leaves untouched.
    playerPanel.setVisible(true);
        npcPanel.setVisible(true);
        npcPanel.showEverything(true);
        topRightPanel.setVisible(true);
        taskAndTeamPanel.show(true);

        iconPanel.setVisible(true);
        chatGO.gameObject.SetActive(true);
        showOrHideSpanLadderFightPanel(false);
        isShowFightinfo = false;
    }
    public void updateFightingData()
    {
        // The fight and span-ladder data methods below do nothing when their panel does not exist.
        if (fightingInfoPanel != null)
            fightingInfoPanel.updateData();
    }
    internal void setSpanLadderFightData()
    {
        if (spanLadderFightPanel != null)
        {
            spanLadderFightPanel.setData();
        }
    }
    public void updateSpanLadderFightInfo()
    {
        if (spanLadderFightPanel != null)
            spanLadderFightPanel.updateData();
    }
    public void setFightingData()
    {
        if (fightingInfoPanel != null)
            fightingInfoPanel.setData();

    }

    public void showTaskTeam(bool isShow)
    {
        taskAndTeamPanel.show(isShow);
    }
    public void hideHookIcon(int iconState)
    {
        // iconState 0 means hide: topRightPanel.hideHookIcon receives true only for 0.
        topRightPanel.hideHookIcon(iconState == 0);
    }

    public void setMapName()
    {
        topRightPanel.setCurrentMapNameLabel();
    }

    public void playWinMainIconEffects(object body)
    {
        topRightPanel.playWinMainIconEffects(body);
    }

    /// <summary>
    /// 显示地图
    /// </summary>
    /// <param name="isShow"></param>
    public void showMap(bool isShow)
    {
        // Toggles the whole minimap GameObject.
        miniMap.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 显示游戏公告
    /// </summary>
    /// <param name="isShow"></param>
    public void showAnnounce(bool isShow)
    {
        topRightPanel.showAnnounce(isShow);
    }

    public void changeHookStates(object body)
    {
        // body must be a boxed bool; the unboxing cast throws for null or any other type.
        topRightPanel.changeHookStates((bool)body);
    }

    public void returnClickActivityIcon(string body)
    {
        topRightPanel.returnClickActivityIcon(body);
    }

    public void updateSingleTipIcon(int moduleType)
    {
        // Tips are applied only once topRightPanel exists.
        if (topRightPanel != null)
        {
            SetTipsData(moduleType);
        }
    }
    /// <summary>
    /// 关闭设置小红点
    /// </summary>
    public void hideSettingIcon()
    {
        // Hides the settings red dot and broadcasts "ignoreTipsItem" through AppFacade.
        topRightPanel.showTipsIcon(false);
        AppFacade.getInstance().SendNotification("ignoreTipsItem");
    }

    private void SetTipsData(int moduleType)
    {
        
        // Looks up the entry "singleTip.<moduleType>", e.g. "singleTip.1088", and changes nothing
        // if it is absent. The entry's type picks the target: 1 is a top-right button, 2 is the
        // exp panel and its tabs, and any other value is matched by module name. In tipsStatue, 0
        // means off and any other value means on.
        Dictionary<string, object> result = JsonUtil.getMiniObject(TipsConfig.getConfig(), "singleTip." + moduleType) as Dictionary<string, object>;
        if (result == null)
            return;
        string module = JsonUtil.getString(result, "module");
        int type = JsonUtil.getInt(result, "type");
        if (type == 1)                                                      //按钮
        {
            topRightPanel.CustInlayBtnShowTips(module, !(TipsIconVo.tipsStatue[moduleType] == 0));
        }
        else if (type == 2)                                                 //经验面板
        {
            // A tab's tip needs both a non-zero status and an opened function. The "cutePet" tab
            // is never updated here.
            if (ButtonList.instance != null && ButtonList.instance.GetTab(module) != null)
                if(module != "cutePet")
                     ButtonList.instance.GetTab(module).ShowTips(TipsIconVo.tipsStatue[moduleType] != 0 && MainWinUtil.IsOpenedFunction(module, false));
            // An "exp" value names a tip to set on the exp panel; an empty or missing value leaves
            // the exp panel alone.
            string tipsType = JsonUtil.getString(result, "exp");
            if(!string.IsNullOrEmpty(tipsType))
                ExpPanel.getInstance().SetTipsData(tipsType);
            if (module == "Sworn")
                AppFacade.getInstance().SendNotification("sSwornShowTips");
            //宠物
            if (tipsType == "ExpPet" && JsonUtil.getString(result, "tab") != null)
            {
                PetsPanel.SetPointState(JsonUtil.getString(result, "tab"), TipsIconVo.tipsStatue[moduleType]);
            }

            //坐骑
            if (module == "pifeng" && moduleType == 1088)
            {
               PiFengWindow.showSoulTips = !(TipsIconVo.tipsStatue[moduleType] == 0);
               AppFacade.getInstance().SendNotification("showPiFengCarvingTips");
            }
        }
        else
        {
            if (module == "treasure")
            {
                TreasureWindow.showNewMark(!(TipsIconVo.tipsStatue[moduleType] == 0));
            }
            if (module == "vip" && playerPanel != null)
                playerPanel.ShowVIPTips(!(TipsIconVo.tipsStatue[moduleType] == 0));
            if (module == "BossInfoPanel" && BossInfoPanel.instance != null)
                BossInfoPanel.instance.ShowTips(!(TipsIconVo.tipsStatue[moduleType] == 0));
            if (module == "BossInfoPanel")
                BossInfoPanel.isTip = !(TipsIconVo.tipsStatue[moduleType] == 0);
            if (module == "heartSkill")
                AppFacade.getInstance().SendNotification("showHeartSkillTips");
            if (module == "masterpieceTalent")
            {
                MasterpieceWindow.showTalentTips = !(TipsIconVo.tipsStatue[moduleType] == 0);
                AppFacade.getInstance().SendNotification("showMasterpieceTalentTips");
                // The masterpiece button reflects all its sub-tips combined through
                // masterpieceTips, not only this module's status.
                topRightPanel.CustInlayBtnShowTips("masterpiece", !(masterpieceTips() == 0));
            }
            //讲武台-寸芯
            if (module == "masterpieceSoul")
            {
                MasterpieceWindow.showSoulTips = !(TipsIconVo.tipsStatue[moduleType] == 0);
                AppFacade.getInstance().SendNotification("showMasterpieceSoulTips");
                topRightPanel.CustInlayBtnShowTips("masterpiece", !(masterpieceTips() == 0));
            }
            if (module == "soulweaponskill")
            {
                topRightPanel.CustInlayBtnShowTips("soulweapon", !(TipsIconVo.tipsStatue[moduleType] == 0));
            }
            if (module == "treasureHunt")
            {
                TreasureHuntWindow.showNewMark(!(TipsIconVo.tipsStatue[moduleType] == 0));
            }
            if(module == "instrument")
            {
                // The instrument button tip is on if any of the ten statuses 1076 through 1085 is
                // non-zero.
                bool showTips = false;
                for (int i = 0; i < 10; i++)
                {
                    if (TipsIconVo.tipsStatue[1076+i] != 0)
                    {
                        showTips = true;
                        break;
                    }
                }
                topRightPanel.CustInlayBtnShowTips(module, showTips);
            }
            // Runs for every entry of a type other than 1 or 2, whatever its module.
            showHeartTips();
        }
        // Reached for every entry found, so the player panel's tip always follows
        // ExpPanel.isHasTips afterwards.
        if (playerPanel != null)
            playerPanel.ShowTips(ExpPanel.getInstance().isHasTips());
    }

    int masterpieceTips()
    {
        // ORs six statuses, so the result is non-zero when any of them is; e.g. 0 | 0 | 1 | 0 | 0
        // | 0 gives 1.
        return TipsIconVo.tipsStatue[1062] | TipsIconVo.tipsStatue[1065] | TipsIconVo.tipsStatue[1071] | TipsIconVo.tipsStatue[1072]
            | TipsIconVo.tipsStatue[1073] | TipsIconVo.tipsStatue[1074];
    }

    /// <summary>
    /// 显示隐藏主界面所有按钮
    /// </summary>
    /// <param name="type"></param>
    public void hideEveryThing(int type)
    {
        // type 1 shows the HUD and any other value hides it. isShowIconState makes a repeat
        // request in the same direction return at once.
        if (type == 1)
        {
            if (isShowIconState)
                return;
            isShowIconState = true;
            Broadcast.Show(true);
            playerPanel.showEverything(true);
            topRightPanel.showEverything(true);
            // Showing is conditional. The NPC head returns only if the boss head content is
            // inactive, task/team only outside towards-welkin, and skills and joystick only while
            // ExpPanel is hidden.
            if (!bossPanel.content.activeSelf)
                npcPanel.showEverything(true);
            if (!FuBenUtil.isTowardsWelkin())
                taskAndTeamPanel.showEverything(true);
            tabIcon.gameObject.SetActive(true);
            if (!ExpPanel.isShow)
            {
                skillPanel.showEverything(true);
                showJoystick(true);
            }
            pingTips.showEverything(true);
            iconPanel.showEverything(true);
        }
        else
        {
            if (!isShowIconState)
                return;
            // Hiding closes ExpPanel first and turns BattleMode off if it exists.
            if (ExpPanel.isShow)
                ExpPanel.getInstance().hide();
            isShowIconState = false;
            playerPanel.showEverything(false);
            topRightPanel.showEverything(false);
            npcPanel.showEverything(false);
            taskAndTeamPanel.showEverything(false);
            skillPanel.showEverything(false);
            pingTips.showEverything(false);
            iconPanel.showEverything(false);

            showJoystick(false);
            Broadcast.Show(false);
            tabIcon.gameObject.SetActive(false);
            if (BattleMode.Instance != null)
                BattleMode.Instance.IsActive = false;
        }
    }

    public void hideOrShowBottom(bool isShow)
    {
        // Skill bar, joystick and icon panel are toggled together, and the choice is recorded in
        // isShowBottom.
        isShowBottom = isShow;
        skillPanel.showEverything(isShow);
        showJoystick(isShow);
        iconPanel.showEverything(isShow);
    }

    public void updateSettingNotice()
    {
        topRightPanel.updateSettingNotice();
    }

    public void showJoystick(bool isShow)
    {
        if (isShow)
        {
            // Slides in local space to (100, 100, 0) over MainWinUtil.flashShowTime; iTween sends
            // the oncomplete message when the move ends.
            iTween.MoveTo(joystick, iTween.Hash("position", new Vector3(100, 100, 0), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd"));

        }
        else
        {
            if (joyPx == 0)
            {
                joyPx = joystick.transform.localPosition.x;
                joyPy = joystick.transform.localPosition.y;
                joyPz = joystick.transform.localPosition.z;
            }
            // Moves 200 left and 200 down from the saved position, e.g. from (100, 100, 0) to
            // (-100, -100, 0), over flashHideTime.
            iTween.MoveTo(joystick, iTween.Hash("position", new Vector3(joyPx - 200, joyPy - 200, joyPz), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd"));
        }
    }

    /// <summary>
    /// 血池信息
    /// </summary>
    /// <param name="data"></param>
    public void GetBloodInfo(BloodPoolData data)
    {
        // Current and maximum pool HP go into the shared PlayerData before the same data reaches
        // the player panel.
        PlayerData.getInstance().data.currentHp = data.currentHp;
        PlayerData.getInstance().data.MaxBloodCap = data.MaxHp;
        playerPanel.GetBloodInfo(data);
    }

    /// <summary>
    /// 使用血瓶
    /// </summary>
    public void UseMedicine()
    {
        playerPanel.UseMedicine();
    }

    internal void UpdateSAIcon(object body)
    {
        topRightPanel.UpdateSAIcon(body);
    }

    public void UpdateLotteryIcon(object body)
    {
        topRightPanel.UpdateLotteryIcon(body);
    }

    /// <summary>
    /// 更新BuffPanel
    /// </summary>
    /// <param name="list"></param>
    public void UpdateBuffIcon(List<BuffVo> list)
    {
        buffPanel.setData(list);
    }

    internal void UpdateFirstCharge(int body)
    {
        topRightPanel.UpdateChargeIcon(body);
    }

    internal void UpdateRechargeState(int body)
    {
        topRightPanel.updateRechargeIcon(body);
    }

    internal void ShowFirstChargeEffect()
    {
        topRightPanel.ShowFirstChargeEffect();
    }

    public void showXianzhongEffect()
    {
    }

    /// <summary>
    /// 登陆回复每日充值图标状态
    /// </summary>
    public void UpdateDayRechargeIcon()
    {
        // Removes the daily-recharge icon when DayRechargeUtil says not to show it. Otherwise adds
        // the icon and lights its tip when CheckSeletedIndexNeedToJump(1) returns an index other
        // than -1.
        if (!DayRechargeUtil.GetInstance().showIcon)
        {
            topRightPanel.RemoveDayRechargeIcon();
            return;
        }
        topRightPanel.AddDayRechargeIcon();
        if (DayRechargeUtil.GetInstance().CheckSeletedIndexNeedToJump(1) != -1)
        {
            topRightPanel.CustInlayBtnShowTips("dayRecharge", true);
        }
        else
        {
            topRightPanel.CustInlayBtnShowTips("dayRecharge", false);
        }
    }

    public void UpdateDailyTaskIcon()
    {
        if (DailyTaskUtil.GetInstance().isHasReward(-1))
        {
            topRightPanel.CustInlayBtnShowTips("dailyTask", true);
        }
        else
        {
            topRightPanel.CustInlayBtnShowTips("dailyTask", false);
        }
    }

    public void UpdateAreaIcon(bool show)
    {
        // Only ever turns the "challenge" tip on, and only when the area function is open; show
        // false changes nothing.
        if (MainWinUtil.IsOpenedFunction("area",false))
        {
            if (show)
                topRightPanel.CustInlayBtnShowTips("challenge", show);
        }
    }

    public void UpdateSacrificeIconEffect(bool show)
    {
    }

    public void UpdataFundIconEffect(bool show)
    {
        topRightPanel.showFundTips(show);
    }

    public void UpdataWonderActivityIcon(object data)
    {
        topRightP.UpdataWonderActivityIcon(data);
    }

    internal void CreateReward()
    {
        if (topRightPanel != null)
            topRightPanel.CreateReward();
    }

    internal void ShowLvAwardIcon(int awardCount)
    {
        if (AwardPanel.instance != null)
            AwardPanel.instance.ShowLvAwardIcon(awardCount);
    }

    internal void IsShowWealthyIcon()
    {
        if (topRightPanel != null)
            topRightPanel.IsShowWealthyIcon();
    }

    internal void PlayWealthyFromSkyEffect()
    {
        // Loads the effect only while the cornucopia window is closed; LoadWealthyFromSkyEffect
        // runs when the bundle arrives.
        if (CornucopiaWindow.instance == null)
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_JYZB", "effects"), LoadWealthyFromSkyEffect, null, null, null, 2);
    }

    void LoadWealthyFromSkyEffect(LoadParam param)
    {
        // Replaces any previous instance and parents the new one to the root at unit scale and
        // origin. Then releases the loaded resource and registers removeEffect with
        // FrameTimerManager using 500 and 0.
        if (wealthyFromSkyEffect != null)
        {
            UnityEngine.Object.Destroy(wealthyFromSkyEffect);
        }
        wealthyFromSkyEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_JYZB", typeof(GameObject))) as GameObject;
        EffectUitl.resetShader(wealthyFromSkyEffect.transform);
        wealthyFromSkyEffect.name = "wealthyFromSkyEffect";
        wealthyFromSkyEffect.transform.parent = gameObject.transform;
        wealthyFromSkyEffect.transform.localScale = Vector3.one;
        wealthyFromSkyEffect.transform.localPosition = Vector3.zero;

        LoadManager.getInstance().removeResource(param.url);
        FrameTimerManager.getInstance().add(500, 0, removeEffect);
    }

    void removeEffect()
    {
        // Destroys the effect and unregisters itself, so it acts once per load.
        if (wealthyFromSkyEffect != null)
        {
            UnityEngine.Object.Destroy(wealthyFromSkyEffect);
        }
        FrameTimerManager.getInstance().remove(removeEffect);
    }

    public Image GetPlayerHeadImg()
    {
        // Exposes the player panel's head image to callers outside this class.
        return playerPanel.headImage;
    }

    /// <summary>
    /// Vote countdown value shown by voteLabel; VoteTimeCountDown decrements it on each TimeManager
    /// tick.
    /// </summary>
    int voteTime;

    //仙境之巅
    internal void TowardsWelkinWatchingStatue(bool p)
    {
        // Watching mode hides the tab icon, skill bar and joystick, and creates the watch label
        // once. Leaving watching mode restores those widgets and destroys the label.
        if(p)//打开观战状态
        {
            if (tabIcon != null)
                tabIcon.gameObject.SetActive(false);
            if (skillPanel != null)
                skillPanel.setVisible(false);
            if (joystick != null)
                joystick.gameObject.SetActive(false);

            if (watchLabel == null)
            {
                watchLabel = UICreate.createLabel(bottomMiddle, "", 0, 0, 100, 30, 20);
                watchLabel.name = "watchLabel";
                watchLabel.pivot = UIWidget.Pivot.Center;
                watchLabel.effectStyle = UILabel.Effect.Outline;
                watchLabel.fontSize = 30;
                watchLabel.depth = 2;
                // A UIPanel of its own at depth 200 draws the label above lower-depth panels such
                // as the HUD root.
                watchLabel.gameObject.AddComponent<UIPanel>().depth = 200;
                watchLabel.effectColor = new Color(1, 0.5f, 0);
                watchLabel.transform.localPosition = new Vector3(0, 100, -250);
                watchLabel.text = LanUtil.getValue(110337);
            }
        }
        else//关闭观战状态
        {
            if (tabIcon != null)
                tabIcon.gameObject.SetActive(true);
            if (skillPanel != null)
                skillPanel.setVisible(true);
            if (joystick != null)
                joystick.gameObject.SetActive(true);

            if (watchLabel != null)
            {
                watchLabel.text = "";
                UnityEngine.Object.Destroy(watchLabel.gameObject);
                watchLabel = null;
            }
        }
    }

    public void AIFubenShowHide(bool p)
    {
        if(topRightPanel!=null)
        {
            topRightPanel.aiFubenIconButtonShow(p);
        }
    }     

    internal void ShowSettingIcons(bool show)
    {
        if (topRightPanel != null)
        {
            topRightPanel.ShowSettingIcons(show);
        }
    }

    internal void OnWingSkill(int id)
    {
        if (skillPanel != null)
            skillPanel.OnWingSkill(id);
    }


    /// <summary>
    /// Acts on TowardsWelkinVO.timeNotices by obj_id. Ids 1 and 2 drop the current time label and
    /// make a new one. With a positive obj_value, id 1 shows an orange countdown at y 325 and id 2
    /// a red one at y 130, both ticked by timeLabelCountDown. Id 3 opens voting.
    /// </summary>
    internal void TWTimeNotice()
    {
        if(TowardsWelkinVO.timeNotices != null)
        {
            if ((TowardsWelkinVO.timeNotices).obj_id == 1 || (TowardsWelkinVO.timeNotices).obj_id == 2)
            {
                // The vote label survives this call, because DestroyTimeLabel removes it only
                // while the notice id is 3.
                DestroyTimeLabel();

                //30秒/5秒倒计时显示
                if (timeLabel == null)
                {
                    timeLabel = UICreate.createLabel(bottomMiddle, "", 0, 0, 100, 30, 20);
                    timeLabel.name = "timeLabel";
                    timeLabel.pivot = UIWidget.Pivot.Center;
                    timeLabel.effectStyle = UILabel.Effect.Outline;
                    timeLabel.fontSize = 35;
                    timeLabel.depth = 2;
                    timeLabel.gameObject.AddComponent<UIPanel>().depth = 200;
                }
            }

            if ((TowardsWelkinVO.timeNotices).obj_id == 1 && (TowardsWelkinVO.timeNotices).obj_value > 0)
            {
                timeLabel.effectColor = new Color(1, 0.5f, 0);
                timeLabel.text = string.Format(LanUtil.getValue(106900), TowardsWelkinVO.timeNotices.obj_value);
                leftTime = TowardsWelkinVO.timeNotices.obj_value;
                timeLabel.transform.localPosition = new Vector3(0, 325, -350);
                TimeManager.add(timeLabelCountDown);
            }
            else if ((TowardsWelkinVO.timeNotices).obj_id == 2 && (TowardsWelkinVO.timeNotices).obj_value > 0)
            {
                timeLabel.effectColor = new Color(1, 0, 0);
                timeLabel.text = string.Format(LanUtil.getValue(106901), TowardsWelkinVO.timeNotices.obj_value);
                leftTime = TowardsWelkinVO.timeNotices.obj_value;
                timeLabel.transform.localPosition = new Vector3(0, 130, -350);
                TimeManager.add(timeLabelCountDown);
            }
            else if ((TowardsWelkinVO.timeNotices).obj_id == 3)//预约结束，可投票倒数提示
            {
                // Id 3 drops the old vote label, starts the top-right towards-welkin icon's
                // countdown from obj_value, and allows voting. A new label and VoteTimeCountDown
                // start only inside the towards-welkin dungeon. A watcher also gets the
                // towards-welkin window opened when obj_value is positive.
                if (voteLabel != null)
                {
                    voteLabel.text = "";
                    UnityEngine.Object.Destroy(voteLabel.gameObject);
                    voteLabel = null;
                }
                if(this.topRightPanel != null && this.topRightPanel.TWIcon != null)
                    this.topRightPanel.TWIcon.setCountDownWithLabel(LanUtil.getValue(106903), TowardsWelkinVO.timeNotices.obj_value);

                TowardsWelkinVO.isCanVote = true;

                if (FuBenUtil.isTowardsWelkin())
                {
                    if (voteLabel == null && (TowardsWelkinVO.timeNotices).obj_value > 0)
                    {
                        voteLabel = UICreate.createLabel(bottomMiddle, "", 0, 0, 100, 30, 20);
                        voteLabel.name = "voteLabel";
                        voteLabel.pivot = UIWidget.Pivot.Center;
                        voteLabel.effectStyle = UILabel.Effect.Outline;
                        voteLabel.fontSize = 30;
                        voteLabel.depth = 2;
                        voteLabel.gameObject.AddComponent<UIPanel>().depth = 200;
                        voteLabel.effectColor = new Color(1, 0.5f, 0);
                        voteLabel.text = string.Format(LanUtil.getValue(106902), (TowardsWelkinVO.timeNotices).obj_value);
                        voteLabel.transform.localPosition = new Vector3(0, 150, -350);
                        voteTime = (TowardsWelkinVO.timeNotices).obj_value;
                    }

                    // Added even when no label was made; the timer still counts voteTime down and
                    // clears isCanVote.
                    TimeManager.add(VoteTimeCountDown);
                }

                if (ThingUtil.isWatchStatue && (TowardsWelkinVO.timeNotices).obj_value > 0)//显示预约结束倒数
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, ModuleParam.ACTION_OPEN));
            }
        }
    }

    /// <summary>
    /// Countdown value shown by timeLabel; it stays -1 until a notice sets it.
    /// </summary>
    int leftTime = -1;
    void timeLabelCountDown()
    {
        // Using timeLabel as a condition relies on Unity's object truth test, which is false for
        // null or a destroyed object. The text is rewritten only while the notice id still
        // matches.
        if ((TowardsWelkinVO.timeNotices).obj_id == 1 && timeLabel && leftTime > 0)
            timeLabel.text = string.Format(LanUtil.getValue(106900), leftTime);
        else if ((TowardsWelkinVO.timeNotices).obj_id == 2 && timeLabel && leftTime > 0)
            timeLabel.text = string.Format(LanUtil.getValue(106901), leftTime);


        // Post-decrement trace with leftTime 3: ticks show 3, 2 and 1. The fourth tick leaves the
        // label at 1 and sets leftTime to -1. The fifth tick finds -1 below zero, destroys the
        // labels and unregisters.
        if ((leftTime--) < 0)
        {
            DestroyTimeLabel();
            TimeManager.remove(timeLabelCountDown);
        }
    }

    void VoteTimeCountDown()
    {
        if (voteLabel != null)
            voteLabel.text = string.Format(LanUtil.getValue(106902), voteTime);
        
        // With voteTime 2 this fires on the fourth tick. It then destroys the label, ends voting
        // and unregisters.
        if ((voteTime--) < 0)
        {
            if (voteLabel != null)
            {
                voteLabel.text = "";
                UnityEngine.Object.Destroy(voteLabel.gameObject);
                voteLabel = null;
            }

            TowardsWelkinVO.isCanVote = false;

            TimeManager.remove(VoteTimeCountDown);
        }
    }

    /// <summary>
    /// Always drops the time label. The vote label is dropped only while the current notice id is
    /// 3, so id 1 and 2 notices keep it.
    /// </summary>
    public void DestroyTimeLabel()
    {
        if (timeLabel != null)
        {
            timeLabel.text = "";
            UnityEngine.Object.Destroy(timeLabel.gameObject);
            timeLabel = null;
        }

        if (voteLabel != null && TowardsWelkinVO.timeNotices != null && TowardsWelkinVO.timeNotices.obj_id == 3)
        {
            voteLabel.text = "";
            UnityEngine.Object.Destroy(voteLabel.gameObject);
            voteLabel = null;
        }
    }


    /// <summary>
    /// Tick budget for cantOpenLabel, reset to 5 only when the label is created.
    /// </summary>
    int disappearTime = 5;
    UILabel cantOpenLabel;
    internal void CantOpenActivity()
    {
        // The label is made once and reused while it exists; OnTimer1 is then registered to remove
        // it.
        if (cantOpenLabel == null)
        {
            disappearTime = 5;
            cantOpenLabel = UICreate.createLabel(bottomMiddle, "", 0, 0, 100, 30, 20);
            cantOpenLabel.name = "cantOpenLabel";
            cantOpenLabel.pivot = UIWidget.Pivot.Center;
            cantOpenLabel.effectStyle = UILabel.Effect.Outline;
            cantOpenLabel.fontSize = 35;
            cantOpenLabel.depth = 2;
            cantOpenLabel.gameObject.AddComponent<UIPanel>().depth = 200;
            cantOpenLabel.effectColor = new Color(1, 0.5f, 0);
            cantOpenLabel.text = LanUtil.getValue(106904);
            cantOpenLabel.transform.localPosition = new Vector3(0, 325, -250);
        }

        TimeManager.add(OnTimer1);
    }

    void OnTimer1()
    {
        // Starting from 5, the first six ticks read 5 down to 0 without firing. On the seventh the
        // value is -1, so the timer is removed and the label destroyed.
        if ((disappearTime--) < 0)
        {
            TimeManager.remove(OnTimer1);
            if (cantOpenLabel != null)
            {
                cantOpenLabel.text = "";
                UnityEngine.Object.Destroy(cantOpenLabel.gameObject);
                cantOpenLabel = null;
            }
        }
    }

    internal void showTWInfoPanel(bool p)
    {
        // false destroys and forgets the towards-welkin info panel. true creates it once at (-340,
        // 115) under the root.
        if(!p)
        {
            if(TWInfoPanel != null)
            {
                UnityEngine.Object.Destroy(TWInfoPanel.gameObject);
                TWInfoPanel = null;
            }
        }
        else
        {
            if (TWInfoPanel == null)
            {
                TWInfoPanel = UICreate.create<TowardsWelkinInfoPanel>(this.gameObject, -340, 115, 0);
                TWInfoPanel.gameObject.name = "TWInfoPanel";
            }
        }
    }


    GameObject deliveryEndEffect;
    internal void PlayDeliveryEndEffect()
    {
        // Loads with no window check. LoadDeliveryEndEffect follows the same replace, parent,
        // release and timed-removal steps as the wealthy effect.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_yunBiaoComplete", "effects"), LoadDeliveryEndEffect, null, null, null, 2);
    }

    void LoadDeliveryEndEffect(LoadParam param)
    {
        if (deliveryEndEffect != null)
        {
            UnityEngine.Object.Destroy(deliveryEndEffect);
        }
        deliveryEndEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_yunBiaoComplete", typeof(GameObject))) as GameObject;
        EffectUitl.resetShader(deliveryEndEffect.transform);
        deliveryEndEffect.name = "deliveryEndEffect";
        deliveryEndEffect.transform.parent = gameObject.transform;
        deliveryEndEffect.transform.localScale = Vector3.one;
        deliveryEndEffect.transform.localPosition = Vector3.zero;

        LoadManager.getInstance().removeResource(param.url);
        FrameTimerManager.getInstance().add(500, 0, removeDeliveryEndEffectEffect);
    }

    void removeDeliveryEndEffectEffect()
    {
        // Destroys the delivery effect and unregisters itself.
        if (deliveryEndEffect != null)
        {
            UnityEngine.Object.Destroy(deliveryEndEffect);
        }
        FrameTimerManager.getInstance().remove(removeDeliveryEndEffectEffect);
    }

    internal void showMemberClubIcon(bool p)
    {
        topRightPanel.showMemberClubIcon(p);
    }

    internal void showLoveGiftIcon(bool p)
    {
        topRightPanel.showLoveGiftIcon(p);
    }

    internal void showBindGiftIcon(bool p)
    {
        topRightPanel.showBindGiftIcon(p);
    }

    internal void showRechargeLuckyIcon(bool p)
    {
        topRightPanel.showRechargeLuckyIcon(p);
    }

    internal void showMoneyCatIcon(bool p)
    {
        topRightPanel.showMoneyCatIcon(p);
    }
    internal void showHeartTips()
    {
        // Checks statuses 1050 through 1054, skipping missing keys. The heart tip is on only if
        // one of them equals exactly 1, and the result goes to PlayFunPanel if it is open.
        bool show = false;
        for (int i = 1050; i < 1055; i++)
        {
            if (TipsIconVo.tipsStatue.ContainsKey(i)&&TipsIconVo.tipsStatue[i] == 1)
            {
                show = true;
                break;
            }
        }
        if (PlayFunPanel.instance != null)
            PlayFunPanel.instance.ShowHeartTips(show);
    }

    internal void showSpanRankIcon(bool p)
    {
        topRightPanel.showSpanRankIcon(p);
    }

    internal void showTreasureBoxIcon(bool p)
    {
        topRightPanel.showTreasureBoxIcon(p);
    }

    internal void showScratchCardIcon(bool p)
    {
        topRightPanel.showScratchCardIcon(p);
    }

    internal void showLimitedSaleIcon()
    {
        topRightPanel.showLimitedSaleIcon();
    }
    internal void showLimitedSaleTips(bool p)
    {
        topRightPanel.showLimitedSaleTips(p);
    }

    internal void showNewOpenIcon()
    {
        topRightPanel.showNewOpenIcon();
    }

    internal void showRebateIcon(bool p)
    {
        topRightPanel.showRebateIcon(p);
    }
    internal void showPropSaleIcon(bool isShow)
    {
        topRightPanel.showPropSaleIcon(isShow);
    }

    internal void showMoneyCatTip(bool p)
    {
        topRightPanel.showMoneyCatTip(p);
    }
}
