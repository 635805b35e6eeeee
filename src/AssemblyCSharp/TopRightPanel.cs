/*
 * Builds and runs the top-right cluster of the main HUD: a row of function icons, a grid of
 * activity icons below it, setting and mail buttons, a hook toggle, and a pause/exit control that
 * is shown only in fuben state. The constructor builds the containers, then refreshData reads the
 * "topRightIcon" config and creates the icons the player's level allows. Later notifications add
 * or remove icons through addNewIcon and removeActivityIcon, and show or hide them through
 * showMenu and IconOpenSwitch. A change to which icons are active normally ends in refreshIconPos,
 * which hands layout to the frame timer; layout packs the active icons into the slots from
 * getIconPos, and OpenActivityPanel then tweens them in or out according to the arrow state. Icons
 * are looked up by GameObject name, so the name is both the lookup key and the click-dispatch key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
namespace AssemblyCSharp
{
/// <summary>
/// Only one panel is tracked at a time: each construction overwrites the static instance. The
/// constructor creates every child object, so other methods assume it has finished. Methods that
/// touch settingIcon, mailIcon, arrow or pauseAndExit fail if they run before those exist.
/// </summary>
public class TopRightPanel
{
    /// <summary>
    /// Side of one top-right slot. It places the setting anchor and offsets pauseAndExit. With 84,
    /// the anchor x is 160 - 42 - 5 = 113 and the anchor y is -160 - 42 - 40 = -242, using integer
    /// division for 84 / 2.
    /// </summary>
    public static int setIconSize = 84;
    /// <summary>
    /// px, py and pz hold the last position given to setLocation. showEverything uses them as the
    /// home point to slide back to, and as the base for the (+570, +360) slide-out offset.
    /// </summary>
    private int px;
    private int py;
    private int pz;
    /// <summary>
    /// Set once the fund icon is clicked. After that, showFundTips stops restarting the fund icon's
    /// attention effect.
    /// </summary>
    private bool isFundOpened = false;
    /// <summary>
    /// getIconPos uses iconWidth plus iconCrosswiseGap (76 + 5 = 81) as the step in both
    /// directions, so rows are 81 apart as well. iconHeight is used only as the button height when
    /// an icon is created.
    /// </summary>
    private int iconWidth = 76;
    private int iconHeight = 74;
    private int iconCrosswiseGap = 5;
    private int functionIconLineNum = 1;
    /// <summary>
    /// Guards updateOpenIconData against running before the constructor has built both icon lists
    /// and the sub panels.
    /// </summary>
    private bool isInitComplete = false;
    /// <summary>
    /// Arrow state. True means the icons sit in their slots, false means they are tweened off to
    /// the side. OnArrowClick flips it, and layout sets it back to true unless a scene change is in
    /// progress.
    /// </summary>
    public bool IsOpen = true;

    /// <summary>
    /// These three flags are fed into MainWinUtil.OpenFunction by showMenu and IconOpenSwitch. The
    /// module's open state is rewritten from them before the icon's visibility is read. The
    /// show*Icon methods near the end set them.
    /// </summary>
    private bool isOpenLoveGift = false;
    private bool isOpenBindGift = false;
    private bool isOpenMemberClub = false;

    /// <summary>
    /// Anchor for the setting and mail buttons and for pauseAndExit, computed once in the
    /// constructor from setIconSize.
    /// </summary>
    private Vector3 setIconTopRight;
    private CustomInlayButton announceIcon;
    public UISprite hookIcon;
    
    private CustomInlayButton settingIcon;
    private CustomInlayButton mailIcon;
    private CustomInlayButton rewardIcon;

    private CustomInlayButton fightingIcon;

    /// <summary>
    /// True while the fubenExitState value differs from noExit. It picks the instance layout in
    /// refreshAllTipIcon and hides the announce icon.
    /// </summary>
    private bool isInFuben = false;
    private bool isShowTipIcon = false;
    /// <summary>
    /// Last visibility asked of showAnnounce, kept so that showTipsIcon, fubenExitState and
    /// setVisible can apply it again after re-placing the buttons.
    /// </summary>
    private bool isAnnounce;
    
    public static TopRightPanel instance;
    private GameObject content;
    /// <summary>
    /// Config rows keyed "1", "2", … . Each row is a dictionary with "res" (icon name), "lv"
    /// (required level) and "type" (1 for the function row, 4 for the activity grid).
    /// </summary>
    Dictionary<string, object> config;
    /// <summary>
    /// The list order is the slot order: layout and OpenActivityPanel give the n-th active icon in
    /// each list the n-th slot. Removing or reordering entries therefore shifts every later icon.
    /// </summary>
    List<CustomInlayButton> functionIconList;
    List<CustomInlayButton> activityIconList;
    /// <summary>
    /// Count of function icons. refreshData and addNewIcon bump it as they add; layout recomputes
    /// it as the number of active function icons.
    /// </summary>
    private int functionIconIndex;
    private int activityIconIndex;
    private PauseAndExit pauseAndExit;
    /// <summary>
    /// Local position of slot 0 in the function row. Every other slot is derived from it in
    /// getIconPos.
    /// </summary>
    private Vector2 firstPos;
    public AwardPanel awardPanel;
    private PlayFunPanel playFunPanel;
    /// <summary>
    /// Serving-activity ids whose icons UpdateSAIcon created. CustInlayBtnShowTips also searches it
    /// for festival ids.
    /// </summary>
    List<int> showingList = new List<int>();
    /// <summary>
    /// Gates OpenActivityPanel. Besides showMenu, canShowIcon overwrites it on every call, so any
    /// visibility check can flip it.
    /// </summary>
    private bool isShowMenu = true;
    private GameObject funcIconPanel;
    private GameObject activityIconPanel;

    private CustomInlayButton arrow;
    private CustomInlayButton wealthyIcon;

    /// <summary>
    /// Icon chosen by GetNewBieIcon. AddNewIcon and ShowNewbie act on it later, so GetNewBieIcon
    /// must run first.
    /// </summary>
    CustomInlayButton newbieIcon = null;
    public string newbieIconName = null;

    public CustomInlayButton TWIcon;//三界战场小图标
    public TopRightPanel(GameObject parent)
    {
        instance = this;
        // content is the root for everything the panel creates, so moving or hiding it moves or
        // hides the whole cluster.
        content = UICreate.createGameObject(parent, 0, 0, 0);
        content.name = "topRightPanel";
        content.gameObject.transform.localScale = new Vector3(1,1,1);

        setIconTopRight = new Vector3(160 - setIconSize / 2 - 5, -160 - setIconSize / 2-40, 0);
        // Slot 0 sits at (-75, -42). The arrow is created at (-13, -42), which puts it just right
        // of that slot on the same row.
        firstPos = new Vector2(-75, -42);
        // Function and activity icons get separate parents so that showMenu and the visibility
        // checks can hide each group whole, without touching setting, mail, hook or pauseAndExit.
        funcIconPanel = UICreate.createGameObject(content, 0, 0, 0);
        funcIconPanel.name = "funcIconPanel";
        funcIconPanel.transform.localScale = Vector3.one;
        activityIconPanel = UICreate.createGameObject(content, 0, 0, 0);
        activityIconPanel.name = "activityIconPanel";
        activityIconPanel.transform.localScale = Vector3.one;

        // The arrow lives in activityIconPanel, so it disappears whenever the activity group is
        // hidden.
        arrow = UICreate.createCustomInlayButton(activityIconPanel, "Arrow", "arrow2_0", "arrow2_1", "", -13, -42, null, "MyUISettings", true);
        arrow.isChangeState = true;
        arrow.onClick = OnArrowClick;
        if (pauseAndExit == null)
        {
            pauseAndExit = UICreate.create<PauseAndExit>(content, 0, 0, 0);
            pauseAndExit.name = "pauseAndExit";
        }

        settingIcon = MainWinUtil.getInlayIcon(content, "setting", "setting", "setting", "", 38, 39, 0, 0, true);
        settingIcon.onClick = onClickHandler;
        mailIcon = MainWinUtil.getInlayIcon(content, "mail", "icon_mail", "icon_mail", "", 38, 39, 0, 0, true);
        mailIcon.onClick = onClickHandler;

        // The sprite is created at (23, -340). The next line keeps x and y and moves it forward to
        // z = -10.
        hookIcon = UICreate.createUISprite(content, "hookingOff", 23, -340, new UIEventListener.VoidDelegate(OnHookingChange));
        hookIcon.transform.localPosition = new Vector3(23, -340, -10);
        hookIcon.depth = 2;
        // Default, non-instance placement: setting at the anchor shifted 6 to the right, mail 52
        // below it. refreshAllTipIcon switches between this placement and a tighter one.
        settingIcon.setLocation(setIconTopRight.x + 6, setIconTopRight.y, -10);
        mailIcon.setLocation(setIconTopRight.x + 6, setIconTopRight.y - 52, -10);

        // This call runs refreshAllTipIcon with isInFuben still false. That hides pauseAndExit and
        // confirms the default placement. It must come after settingIcon, mailIcon and
        // pauseAndExit exist, because it touches all three.
        showTipsIcon(false);

        // The config has to be loaded before refreshData, which walks it.
        config = ConfigManager.getInstance().getMiniJson("topRightIcon");
        functionIconList = new List<CustomInlayButton>();
        activityIconList = new List<CustomInlayButton>();

        // In scene 60100 the stored player level is overwritten with 1 before refreshData. As a
        // result, only config rows with lv 1 or lower pass isEnoughLv on this first build.
        if (PlayerData.getInstance().data.sceneId == 60100)
        {
            PlayerData.getInstance().data.lvl = 1;
        }

        // refreshData is where rewardIcon and fightingIcon get assigned, if their config rows pass
        // the level check. The two sub panels below are created only when those buttons exist.
        refreshData();

        // rewardIcon is tested through the Unity object boolean conversion, which is false both
        // for null and for a destroyed object.
        if (awardPanel == null && rewardIcon)
        {
            awardPanel = new AwardPanel(content, rewardIcon);
            awardPanel.SetLocation(-190,-170,0);
            awardPanel.SetEnable(false);
        }
        if (playFunPanel == null && fightingIcon)
        {
            playFunPanel = new PlayFunPanel(content, fightingIcon);
            playFunPanel.SetLocation(-190, -170, 0);
            playFunPanel.SetEnable(false);
        }
        // The flag is set first, so the following updateOpenIconData actually runs showMenu and
        // schedules the first layout.
        isInitComplete = true;
        updateOpenIconData();
        // Three notifications go out only after both icon lists and the sub panels exist.
        AppFacade.getInstance().SendNotification("sIsHaveLoginGift");
        AppFacade.getInstance().SendNotification("sObtainLoginGift");
        AppFacade.getInstance().SendNotification("sResourceRewardState");
    }

    private void OnHookingChange(GameObject go)
    {
        HookControl.Instance.HookChange();
    }

    void OnArrowClick(GameObject go)
    {
        // Only the tweening is affected. No icon is activated or deactivated, and any later layout
        // resets IsOpen to true.
        IsOpen = !IsOpen;
        OpenActivityPanel();

    }

    public Transform parent
    {
        get
        {
            return content.transform;
        }
    }

    public void showMap(bool isShow = false)
    {
    }

    /// <summary>
    /// With flag 0 the stored isInFuben decides whether the icon is hidden. Any other flag treats
    /// the panel as in an instance and hides it. setVisible passes 1 to force that.
    /// </summary>
    public void showAnnounce(bool isShow = false,int flag=0)
    {
        isAnnounce = isShow;
        if (announceIcon != null)
        {
            bool isInFB = (flag == 0) ? isInFuben : true;

            announceIcon.gameObject.SetActive(isShow && !isInFB);
            // While the announce-flash setting is on, the icon plays its highlight effect every
            // time this runs. Clicking "announce" clears that setting.
            if (SettingData.getInstance().VoData.isAnnounceFlash)
            {
                announceIcon.effectName = "GUI_xinshou_HDBJ_small";
                announceIcon.playEffects(true);
            }
        }
    }

    public void setCurrentMapNameLabel()
    {

    }
    public void playWinMainIconEffects(object body)
    {
        Hashtable map = body as Hashtable;
        if (!map.ContainsKey("name")) return;
        string iconname = map["name"].ToString();
        int orderNum = (map.ContainsKey("icon_bling")) ? (int)map["icon_bling"] : 0;
        CustomInlayButton icon = getIconByName(iconname);

        if (!canShowIcon()) return;
    }
    public void reverseAllEffect(bool enable = true)
    {
        // Returns at once while content is inactive. Otherwise it sets effect visibility on every
        // icon in both lists, including inactive ones.
        if (!content.activeSelf) return;
        CustomInlayButton icon;
        int max = functionIconList.Count;
        for (int i = 0; i < max; i++)
        {
            icon = functionIconList[i];
            icon.setEffectVisible(enable);
        }
        max = activityIconList.Count;
        for (int i = 0; i < max; i++)
        {
            icon = activityIconList[i];
             icon.setEffectVisible(enable);
        }
    }
    /// <summary>
    /// After swapping the sprite name, MakePixelPerfect resizes the widget to the new sprite.
    /// </summary>
    public void changeHookStates(bool status)
    {

        if (status)
        {
            hookIcon.spriteName = "hookingOn";
        }
        else
        {
            hookIcon.spriteName = "hookingOff";
        }
        hookIcon.MakePixelPerfect();
    }

    /// <summary>
    /// True shows the setting and mail icons and false hides them.
    /// </summary>
    internal void ShowSettingIcons(bool show)
    {
        settingIcon.gameObject.SetActive(show);
        mailIcon.gameObject.SetActive(show);
    }

    public void showTipsIcon(bool show)
    {
        // The stored flag is not read anywhere else in this class. What the call actually does is
        // re-place the buttons for the current isInFuben and re-apply the announce state.
        isShowTipIcon = show;
        refreshAllTipIcon(isInFuben);
        showAnnounce(isAnnounce,0);
    }

    public void fubenExitState(FubenTypeVo s)
    {
        // Every exit state other than noExit counts as being inside an instance. Only in that case
        // is the state forwarded to pauseAndExit.
        isInFuben = s.fubenExitState == (int)FubenExitState.noExit?false:true;

        
        if (s.fubenExitState != (int)FubenExitState.noExit)
        {
            pauseAndExit.setState(s.fubenExitState);
        }


        refreshAllTipIcon(isInFuben);
        showAnnounce(isAnnounce,0);
    }

    public void refreshAllTipIcon(bool isFuben)
    {
        // Inside an instance, pauseAndExit goes one slot left of the anchor in scenes 30001 and
        // 30101 (x - 84). In every other case it goes one slot above (y + 84); the isTowardsWelkin
        // branch and the final else give the same result.
        if (isFuben)
        {
            if (PlayerData.getInstance().data.sceneId == 30001 || 30101 == PlayerData.getInstance().data.sceneId)
            {
                pauseAndExit.setLocation(setIconTopRight.x - setIconSize, setIconTopRight.y, 0);
            }
            else if (FuBenUtil.isTowardsWelkin())
            {
                pauseAndExit.setLocation(setIconTopRight.x, setIconTopRight.y + setIconSize, 0);
            }
            else
            {
                pauseAndExit.setLocation(setIconTopRight.x, setIconTopRight.y + setIconSize, 0);
            }

            // The instance placement tightens the pair: setting is 15 below the anchor and mail 60
            // below, a 45 gap instead of the default 52.
            settingIcon.setLocation(setIconTopRight.x + 6, setIconTopRight.y - 15, -10);
            mailIcon.setLocation(setIconTopRight.x + 6, setIconTopRight.y - 60, -10);
            // The hook icon is shown in any instance except scene 60100. MapConfig.currSceneId
            // must be an integer string, or int.Parse throws. Outside an instance this method
            // leaves the hook icon as it is.
            if(!(int.Parse(MapConfig.currSceneId) == 60100))
                hookIcon.gameObject.SetActive(true);
        }

        else
        {
            settingIcon.setLocation(setIconTopRight.x + 6, setIconTopRight.y, -10);
            mailIcon.setLocation(setIconTopRight.x + 6, setIconTopRight.y - 52, -10);
        }


        // pauseAndExit is visible exactly when the caller says the panel is in an instance,
        // whichever branch ran above.
        pauseAndExit.gameObject.SetActive(isFuben);

        // These modes hide the setting and mail icons after placement. Nothing in this method
        // shows them again, so ShowSettingIcons or another caller must restore them.
        if (FuBenUtil.isArea() || FuBenUtil.isFightingFuBen() || FuBenUtil.isShenHua())
        {
            settingIcon.gameObject.SetActive(false);
            mailIcon.gameObject.SetActive(false);
        }
    }

    public void updateOpenIconData()
    {
        // Calls made during construction, before refreshData and the sub panels are ready, do
        // nothing.
        if (!isInitComplete) return;
        showMenu(isShowMenu);
        refreshIconPos();
    }


    private void UpdateOpenIcon(string iconName, string modulaName)
    {
        CustomInlayButton icon = getIconByName(iconName);
        if (icon == null)
        {
            DebugManager.LogError("no icon:" + iconName);
            return;
        }
        icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(modulaName,false));
    }

    private int getFuncBtnIndexByName(string name)
    {
        int length = functionIconList.Count;
        CustomInlayButton btn;
        int index = 0;
        int i = 0;
        bool isOpen = false;
        for (int j = 0; j < length; j++)
        {
            btn = functionIconList[j];
            isOpen = btn.gameObject.activeSelf;
            if (isOpen)
            {
                i++;
            }
            if (btn.name == name)
            {
                if (!isOpen) i++;
                index = i;
                break;
            }
        }
        return index-1;
    }

    private void refreshData()
    {
        // Both counters restart at 0, but existing icons are found again by name rather than
        // recreated, so repeated calls, for example from lvlUp, only add rows that newly pass the
        // level check.
        functionIconIndex = 0;
        activityIconIndex = 0;
        Dictionary<string, object> item;
        string name;
        object obj;

        Vector2 pos;
        int functionIndex = 0;
        // Keys are read as "1" up to the entry count. Missing keys are skipped, and a key above
        // the count is never read. For example, with keys "1", "2" and "4" the count is 3, so "4"
        // is never reached.
        for (int i = 1; i <= config.Count; i++)
        {
            name = i.ToString();
            if (!config.TryGetValue(name, out obj))
            {
                continue;
            }
            item = obj as Dictionary<string, object>;
            // DailyTaskWindow's open state follows the level check even though the dailyTask icon
            // itself may be filtered out on the next line.
            if (item["res"].ToString() == "dailyTask") MainWinUtil.OpenFunction("DailyTaskWindow", isEnoughLv(System.Convert.ToInt32(item["lv"])));
            if (!isEnoughLv(System.Convert.ToInt32(item["lv"]))) continue;
            // This position is only provisional. IconOpenSwitch at the end of the method schedules
            // layout, which repacks all active icons into consecutive slots.
            pos = getIconPos(functionIndex, System.Convert.ToInt32(item["type"]));
            string iconName = item["res"].ToString();

            if (System.Convert.ToInt32(item["type"]) == 1)
            {
                functionIndex = functionIconIndex;
                functionIconIndex++;
            }
            else if (System.Convert.ToInt32(item["type"]) == 4 && getIconByName(iconName) == null)
            {
                addNewIcon(iconName, 2);
            }
            else continue;

            CustomInlayButton icon = getIconByName(iconName);
            if (icon == null)
            {
                // New function icons use the sprite "icon_" + res and the shared "click_Mask"
                // pressed sprite. The config row is stored in icon.data.
                icon = MainWinUtil.getInlayIcon(funcIconPanel, iconName, "icon_" + iconName, "click_Mask", "", iconWidth, iconHeight, (int)pos.x, (int)pos.y, true);
                icon.setDepth(2);
                // These two icons are the buttons that toggle the award and play-fun sub panels.
                // The constructor and IconOpenSwitch rely on these references.
                if (iconName == "reward") rewardIcon = icon;
                else if (iconName == "playFun") fightingIcon = icon;
                functionIconList.Add(icon);
                icon.onClick = onClickHandler;
                icon.data = item;
            }
            icon.setLocation((int)pos.x, (int)pos.y, -10);
            // canShowIcon only ever turns an active icon off here. An icon that is already
            // inactive stays inactive, whatever the scene.
            if(icon.gameObject.activeSelf)
                icon.gameObject.SetActive(canShowIcon());
        }
        // These two calls run after every row is processed. IconOpenSwitch applies the per-icon
        // module rules and schedules the relayout.
        showDownIconEffect();
        IconOpenSwitch();
    }

    private CustomInlayButton addNewIcon(string name, int type)
    {
        Vector2 pos;
        CustomInlayButton icon;
        if (type == 1)
        {
            pos = getIconPos(functionIconIndex, 1);
            icon = MainWinUtil.getInlayIcon(funcIconPanel, name, "icon_" + name, "click_Mask", "", iconWidth, iconHeight, (int)pos.x, (int)pos.y, true);
            icon.onClick = onClickHandler;
            functionIconIndex++;
            functionIconList.Add(icon);
        }
        else
        {
            pos = getIconPos(activityIconIndex, 2);
            icon = MainWinUtil.getInlayIcon(activityIconPanel, name, "icon_" + name, "click_Mask", "", iconWidth, iconHeight, (int)pos.x, (int)pos.y, true);
            icon.onClick = onClickHandler;
            activityIconIndex++;
            activityIconList.Add(icon);
        }
        // The position passed at creation is provisional. The scheduled layout decides where the
        // icon actually sits.
        refreshIconPos();
        return icon;
    }

    public void UpdateLotteryIcon(object body)
    {
        List<int> actList = body as List<int>;
        bool isShow = false;
        // A single 1 anywhere in the list is enough to show the "100000046" icon. A list with no 1
        // removes it. An icon created here starts with its effect playing.
        for (int i = 0; i < actList.Count; i++)
        {
            if (actList[i] == 1)
            {
                isShow = true;
                break;
            }
        }
        if (isShow)
        {
            if (getIconByName("100000046") == null)
            {
                CustomInlayButton btn = addNewIcon("100000046", 2);
                btn.playEffects(true);
            }
        }
        else
        {
            CustomInlayButton btn = getIconByName("100000046");
            if (btn != null)
                removeActivityIcon(btn);
        }
    }

    /// <summary>
    /// showingList holds the serving activity ids whose icons were created here. Ids no longer in
    /// servingIds lose their icon, and new ids get one.
    /// </summary>
    internal void UpdateSAIcon(object body)
    {
        List<int> servingIds = body as List<int>;
        string btnRes;
        // The index is stepped back after each Remove because the following entries move down by
        // one. An id whose icon cannot be found stays in showingList.
        for (int i = 0; i < showingList.Count; i++)
        {
            if (!servingIds.Contains(showingList[i]))
            {
                btnRes = JsonUtil.getString(ServingActivityConfig.getConfig(), "icon." + showingList[i]);
                if (getIconByName(btnRes) != null)
                {
                    removeActivityIcon(getIconByName(btnRes)); ;
                    showingList.Remove(showingList[i]);
                    i--;
                }
            }
        }

        // The icon name for an id comes from the serving-activity config key "icon." + id. Icons
        // that already exist are only reactivated and not added to showingList again.
        for (int i = 0; i < servingIds.Count; i++)
        {
            btnRes = JsonUtil.getString(ServingActivityConfig.getConfig(), "icon." + servingIds[i]);
            CustomInlayButton btn = getIconByName(btnRes);
            if (btn == null)
            {
                btn = addNewIcon(btnRes, 2);
                btn.playEffects(true);
                showingList.Add(servingIds[i]);
            }
            else btn.gameObject.SetActive(true);
        }
        refreshIconPos();
    }

    public CustomInlayButton getIconByName(string iconName)
    {
        CustomInlayButton iconReturn = null;
        CustomInlayButton icon;
        int max = functionIconList.Count;
        for (int i = 0; i < max; i++)
        {
            icon = functionIconList[i];
            if (icon.name == iconName)
            {
                iconReturn = icon;
                break;
            }
        }
        if (iconReturn == null)
        {
            max = activityIconList.Count;
            for (int i = 0; i < max; i++)
            {
                icon = activityIconList[i];
                if (icon.name == iconName)
                {
                    iconReturn = icon;
                    break;
                }
            }
        }
        return iconReturn;
    }

    bool isEnoughLv(int lv)
    {
        // Compares the current player level with the row's lv; equal counts as enough.
        return PlayerData.getInstance().data.lvl >= lv;
    }

    /// <summary>
    /// Type 1 is the single function row: x = -75 - 81 * index, y = -42, so index 2 gives (-237,
    /// -42). Any other type is a five-column grid starting one step below that row. For index 7 the
    /// column is 7 % 5 = 2, so x = -237, and the row is 1 + 7 / 5 = 2, so y = -42 - 162 = -204.
    /// </summary>
    Vector2 getIconPos(int index, int type)
    {
        Vector2 pos = new Vector2();
        float px;
        float py;
        if (type == 1)
        {
            px = firstPos.x - (iconWidth + iconCrosswiseGap) * index;
            py = firstPos.y;
            pos = new Vector2(px, py);
        }
        else
        {
            px = firstPos.x - (iconWidth + iconCrosswiseGap) * (index % 5);
            py = firstPos.y - (iconWidth + iconCrosswiseGap) * (1 + index / 5);
            pos = new Vector2(px, py);
        }
        return pos;
    }

    public void showMenu(bool b)
    {
        isShowMenu = b;
        ActivityIcon icon;
        int length = functionIconList.Count;
        // The sub panels update their own contents first. The loops below then decide whether the
        // buttons that open them are active.
        if (awardPanel != null)
        {
            awardPanel.IconOpenSwitch();
        }
        if(playFunPanel != null)
        {
            playFunPanel.IconOpenSwitch();
        }
        for (int i = 0; i < length; i++)
        {
            icon = functionIconList[i];
            // Most named icons follow their module's open state only when b is true; with b false
            // they fall through to the final else and are hidden. fund, aiFuben, loveGift,
            // bindGift and memberClub apply their own rule whatever b is. With b false, both
            // groups are hidden as a whole a few lines below anyway.
            if (icon.name == "theFirstCharge" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("FirstCharge", false));
            }
            else if (icon.name == "reward" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(AwardPanel.module, false));
            }
            else if (icon.name == "playFun" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(PlayFunPanel.module, false));
            }
            else if (icon.name == "bosssystem" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("BossMainWindow", false));
            }
            else if (icon.name == "dayRecharge" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("DayRechargeWindow", false));
            }
            else if (icon.name == "fund")
            {
                // fund is shown only while the fund is open and FirstCharge is closed.
                // IconOpenSwitch and UpdateChargeIcon keep the same mutual exclusion.
                icon.gameObject.SetActive(MainWinUtil.isOpenFund && !MainWinUtil.IsOpenedFunction("FirstCharge", false));
            }
            else icon.gameObject.SetActive(b);
        }
        length = activityIconList.Count;
        for (int i = 0; i < length; i++)
        {
            icon = activityIconList[i];
			
             if (icon.name == "aiFuben")
             {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("aiFuBen", false));
             }
			else if(icon.name=="treasure" && b )
			{
				icon.gameObject.SetActive (MainWinUtil.IsOpenedFunction ("Treasure", false) && MainWinUtil.isOpenTreasure);
			}
            else if (icon.name == "limitedSale" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("limitedSale", false));
                (icon as CustomInlayButton).playEffects(true);
            }
            else if (icon.name == "loveGift")
            {
                // loveGift, bindGift and memberClub first write the module's open state from this
                // panel's flags, then read it back to set the icon. The flag therefore decides the
                // result.
                MainWinUtil.OpenFunction("LoveGift", isOpenLoveGift && MainWinUtil.isOpenLoveGift);
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("LoveGift", false));
            }
            else if (icon.name == "100000043" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOpenCaptureJewel);
            }
            else if (icon.name == "100000049" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOPenFourMagic);
            }
            else if (icon.name == "100000047" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOpenSecretTreasure);
            }
            else if (icon.name == "100000050" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOPenMountainKing);
            }
            else if (icon.name == "rebate" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOpenRebate);
            }
            else if (icon.name == "soulweapon" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOpenSoulWeapon);
            }
            else if (icon.name == "pifeng" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.isOpenPiFeng);
            }
            else if (icon.name == "treasureHunt" && b)
            {
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("TreasureHunt", false) && MainWinUtil.isOpenTreasureHunt);
            }
            else if (icon.name == "bindGift")
            {
                MainWinUtil.OpenFunction("BindGift", isOpenBindGift);
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("BindGift",false));
            }
            else if (icon.name == "memberClub")
            {
                MainWinUtil.OpenFunction("memberClub", isOpenMemberClub);
                icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("memberClub", false));
            }
            else icon.gameObject.SetActive(b);
        }
        // These group-level switches override the per-icon results above when b is false.
        funcIconPanel.gameObject.SetActive(b);
        activityIconPanel.gameObject.SetActive(b);
        // When the menu is shown again, the last activity payload is replayed so the countdowns
        // and labels are refreshed.
        if (b)
        {
            updateActitvityIcon(activityObj);
        } 
        refreshIconPos();
    }

    public void setLocation(int x, int y, int z = 0)
    {
        // The values are kept so that showEverything can slide the panel back to this exact point.
        px = x; py = y; pz = z;
        content.gameObject.transform.localPosition = new Vector3(x, y, z);
    }

    public bool canShowIcon()
    {
        int sceneId = PlayerData.getInstance().data.sceneId;

        if (sceneId > 20000 && sceneId != 30001 && sceneId != 30101 && sceneId != 40103
            && sceneId != 40104 && sceneId != 40113)
        {
            isShowMenu = false;
            return false;
        }
        isShowMenu = true;
        return true;
    }

    /// <summary>
    /// Last activity payload, kept so that showMenu(true) can run updateActitvityIcon again. Input
    /// that is not a Hashtable overwrites it with null.
    /// </summary>
    private Hashtable activityObj;
    public void updateActitvityIcon(object data)
    {
        activityObj = data as Hashtable;
        if (activityObj == null) return;
        // Each entry carries the activity index used as the icon name, a state, a remaining time
        // in left_time, and a flashing flag.
        List<ActivityListVO> refreshList = activityObj["refreshList"] as List<ActivityListVO>;
        for (int i = 0; i < refreshList.Count; i++)
        {
            CustomInlayButton icon = getIconByName(refreshList[i].index.ToString());
            int time = refreshList[i].left_time;
            bool isFlash = refreshList[i].isFlashing;

            if (icon == null)
            {
                // Index 100000021 never gets an icon of its own. Provided the award panel exists,
                // START adds a "panic" icon and opens panicBuying, and STARTPACKAGE removes that
                // icon and sends a close request for panicBuying.
                if (refreshList[i].index == 100000021)
                {
                    if (awardPanel == null) continue;
                    if (refreshList[i].state == (int)LimitedOfferType.START)
                    {
                        if (getIconByName("panic") == null)
                        {
                            icon = addNewIcon("panic", 2);
                            icon.playEffects(true);
                        }
                        MainWinUtil.OpenFunction("panicBuying", true);
                    }
                    if (refreshList[i].state == (int)LimitedOfferType.STARTPACKAGE)
                    {
                        removeActivityIcon(getIconByName("panic"));
                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying", -1, ModuleParam.ACTION_CLOSE, null));
                    }
                    continue;
                }
                // A missing icon is created only for FLUSHING, START and BEGIN_COUNTING_DOWN. Any
                // other state for an icon that does not exist is ignored.
                if (refreshList[i].state == (int)ActiveState.FLUSHING || refreshList[i].state == (int)ActiveState.START || refreshList[i].state == (int)ActiveState.BEGIN_COUNTING_DOWN)
                {
                    icon = addNewIcon(refreshList[i].index.ToString(), 2);
                }
                else
                {
                    continue;//活动已刷新或未开始先暂时不开启显示该图标
                }
            }
            if (icon.name == "100000019") TWIcon = icon;
            // The label is cleared before the state branches run, so each branch starts from empty
            // text.
            icon.setText("", true);
            if (refreshList[i].state == (int)ActiveState.NONE_ACTIVE)//结束活动
            {
                removeActivityIcon(icon);
            }
            else if (refreshList[i].state == (int)ActiveState.FLUSHING || refreshList[i].state == (int)ActiveState.BEGIN_COUNTING_DOWN)//活动未开始
            {
                // Indexes 100000044, 100000045 and 100000048 show a phase label chosen by
                // condition instead of a countdown. 100000048 also counts down, but only while
                // FLUSHING. Every other activity simply counts down from left_time.
                if (refreshList[i].index == 100000044 || refreshList[i].index == 100000045 || refreshList[i].index == 100000048)
                {
                    if (refreshList[i].condition == (int)PeakCond.SIGNUP) icon.setText(LanUtil.getValue("报名阶段"), true);
                    if (refreshList[i].condition == (int)PeakCond.BET) icon.setText(LanUtil.getValue("下注阶段"), true);
                    if (refreshList[i].index == 100000048 && refreshList[i].state == (int)ActiveState.FLUSHING)
                        icon.setCountDown(time);
                }
                else
                {
                    icon.setCountDown(time);
                }
            }
            else if (refreshList[i].state == (int)ActiveState.START)//活动开始中
            {
                // The generic started label is set first. For the same three indexes it is then
                // replaced by the condition label or, when no condition matches, by a per-index
                // label for 100000044 and 100000045.
                icon.setText(LanUtil.getValue("101102"), true);
                if (refreshList[i].index == 100000044 || refreshList[i].index == 100000045 || refreshList[i].index == 100000048)
                {
                    if (refreshList[i].condition == (int)PeakCond.SIGNUP) icon.setText(LanUtil.getValue("报名阶段"), true);
                    else if (refreshList[i].condition == (int)PeakCond.BET) icon.setText(LanUtil.getValue("下注阶段"), true);
                    else if (refreshList[i].index == 100000044) icon.setText(LanUtil.getValue("淘汰赛"), true);
                    else if (refreshList[i].index == 100000045) icon.setText(LanUtil.getValue("晋级赛"), true);
                }
            }
            else if (refreshList[i].state == (int)ActiveState.INVALID)//活动失效
            {
                removeActivityIcon(icon);
				TWIcon = null;
            }
            else if (refreshList[i].state == (int)ActiveState.STARTPACKAGE)//福利领取
            {
                // For 100000040 and 100000042, a MonsterSiegeTips object is created only if none
                // exists yet. It gets the remaining time and a scene list: the fixed 10400 for the
                // first, and the entry's two random scenes for the second.
                if (refreshList[i].index == 100000040)
                {
                    if (MonsterSiegeTips.instance == null) UICreate.create<MonsterSiegeTips>(DataUtils.getMainUIGo, 0, 0, 0).init(time, new int[] { 10400 });
                }
                else if (refreshList[i].index == 100000042)
                {
                    if (MonsterSiegeTips.instance == null) UICreate.create<MonsterSiegeTips>(DataUtils.getMainUIGo, 0, 0, 0).init(time, new int[] { refreshList[i].rand_scene1, refreshList[i].rand_scene2 });
                }
            }
            if (isFlash)
            {
                icon.playEffects(true);
            }
            else
            {
                icon.playEffects(false);
            }
            // The group visibility is re-checked against the scene for every entry, not once after
            // the loop.
            funcIconPanel.gameObject.SetActive(canShowIcon());
            activityIconPanel.gameObject.SetActive(canShowIcon());
        }
    }

    void removeFunctionIconIcon(CustomInlayButton icon)
    {
        // An icon that is not in the function list is left alone. A relayout is scheduled either
        // way.
        if (icon != null && functionIconList.IndexOf(icon) >= 0)
        {
            functionIconList.Remove(icon);
            icon.dispose();
            Object.Destroy(icon);
            icon = null;
        }
        refreshIconPos();
    }

    void removeActivityIcon(CustomInlayButton icon)
    {
        // The whole GameObject is destroyed after dispose. A null icon, or one that is not in the
        // activity list, only schedules a relayout; callers such as the panic removal depend on
        // that.
        if (icon != null && activityIconList.IndexOf(icon) >= 0)
        {
            activityIconList.Remove(icon);
            icon.dispose();

            Object.Destroy(icon.gameObject);
            icon = null;
        }
        refreshIconPos();
    }

    public void refreshIconPos()
    {
        // layout is handed to FrameTimerManager rather than called directly, with the arguments 10
        // and 1.
        FrameTimerManager.getInstance().add(10, 1, layout);
    }

    void layout()
    {
        CustomInlayButton icon;
        Vector2 pos;

        int iconPosX = 0;
        int iconPosY = 0;
        // The function-icon count is rebuilt here from the icons that are actually active.
        functionIconIndex = 0;

        int length = 0;

        // Each relayout puts the arrow back to its open state, except during a scene change.
        if (arrow != null && !LoadingScreen.isChangeScene)
        {
            arrow.showNormalState();
            IsOpen = true;
            arrow.Selected = false;
        }
        length = functionIconList.Count;
        // Active icons are packed in list order with no gaps. For example, [A on, B off, C on]
        // puts A at slot 0 (x -75) and C at slot 1 (x -156). Inactive icons keep their old
        // positions.
        for (int i = 0; i < length; i++)
        {
            icon = functionIconList[i];
            if (icon.gameObject.activeSelf)
            {
                pos = getIconPos(iconPosX, 1);
                icon.setLocation(pos.x, pos.y, -10);
                iconPosX++;
                functionIconIndex++;
            }
        }
        length = activityIconList.Count;
        for (int i = 0; i < length; i++)
        {
            icon = activityIconList[i];
            if (icon.gameObject.activeSelf)
            {
                pos = getIconPos(iconPosY, 2);
                icon.setLocation(pos.x, pos.y, -10);
                iconPosY++;
            }
        }
        // The arrow is shown only when at least one icon in either group is active.
        arrow.gameObject.SetActive(iconPosX != 0 || iconPosY != 0);
        // The positions set above are immediate. OpenActivityPanel then tweens the same slots, or
        // tweens everything off-screen if the arrow is closed.
        OpenActivityPanel();
    }

    public void lvlUp()
    {
        // refreshData creates the icons whose level requirement the new level now meets. The lines
        // after it apply level-based side effects: shop opens from level 20, and the extra task
        // appears at exactly level 33.
        refreshData();
        aiFubenIconButtonShow(MainWinUtil.IsOpenedFunction("aiFuBen", false),true);
        if (PlayerData.getInstance().data.lvl >= 20) MainWinUtil.OpenFunction("shop", true);
        if (PlayerData.getInstance().data.lvl == 33) TaskPanel.instance.showExtraTask();
        if (awardPanel != null) awardPanel.RefreshIcon();
		// The download icon is removed when no download reward is pending, when both resource
		// updates are set to be ignored, or when the background update has finished.
		if (!AutoUpdateUtil.hasDownReward || (AutoUpdateUtil.isIngoreZipResource && AutoUpdateUtil.isIgnoreUpdateBgResource) ||
            AutoUpdateUtil.isUpdatingBgOver)
        {
            hideDownIcon();
        }
        if (playFunPanel != null) playFunPanel.RefreshIcon();
        IconOpenSwitch();
        OpenActivityPanel();
        PackUtil.popNewEquip();//等级变化时，重新选择一个新的最佳装备来显示小图标
    }

    internal void refreshAwardPanel()
    {
        if (awardPanel != null)
            awardPanel.RefreshIcon();
    }

    private void IconOpenSwitch()
    {
        // Each known icon is turned off while canShowIcon is false and otherwise follows its
        // module. Ids 100000043, 100000049, 100000050, 100000054 and 100000047 are only ever
        // hidden here; showMenu is what shows them.
        CustomInlayButton icon = getIconByName("dayRecharge");
        if (icon != null)
        {
            if (!canShowIcon()) icon.gameObject.SetActive(false);
            else icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("DayRechargeWindow",false));
        }

        icon = getIconByName("logingift");

        if (icon != null)
        {
            if (!canShowIcon()) icon.gameObject.SetActive(false);
            else icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("LoginGiftWindow", false));
        }

        icon = getIconByName("loveGift");

        if (icon != null)
        {
            MainWinUtil.OpenFunction("LoveGift", isOpenLoveGift && MainWinUtil.isOpenLoveGift);
            if (!canShowIcon()) icon.gameObject.SetActive(false);
            else icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("LoveGift",false));
        }

        icon = getIconByName("100000043");

        if (icon != null)
        {
            if (!canShowIcon() || !MainWinUtil.isOpenCaptureJewel) icon.gameObject.SetActive(false);
        }

        icon = getIconByName("100000049");

        if (icon != null)
        {
            if (!canShowIcon() || !MainWinUtil.isOPenFourMagic) icon.gameObject.SetActive(false);
        }

        icon = getIconByName("100000050");

        if (icon != null)
        {
            if (!canShowIcon() || !MainWinUtil.isOPenMountainKing) icon.gameObject.SetActive(false);
        }

        icon = getIconByName("100000054");

        if (icon != null)
        {
            if (!canShowIcon() || !MainWinUtil.isOPensFaeries) icon.gameObject.SetActive(false);
        }

        icon = getIconByName("100000047");

        if (icon != null)
        {
            if (!canShowIcon() || !MainWinUtil.isOpenSecretTreasure) icon.gameObject.SetActive(false);
        }

        icon = getIconByName("theFirstCharge");
        if (icon != null)
        {
            // The first-charge effect starts only if it is not already playing. It follows the
            // static flag that clicking the icon or ShowFirstChargeEffect clears.
            if(!icon.isPlay) icon.playEffects(isShowFirstChargeEffect);
            icon.gameObject.SetActive(canShowIcon() && MainWinUtil.IsOpenedFunction("FirstCharge",false));
        }
        icon = getIconByName("servingActivity");
        if (icon != null)
        {
            if (!canShowIcon()) icon.gameObject.SetActive(false);
            else icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("openServerActivity", false));
        }
        if (rewardIcon != null)
        {

            if (!canShowIcon()) rewardIcon.gameObject.SetActive(false);
            else rewardIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(AwardPanel.module, false));
        }

        if (fightingIcon != null)
        {

            if (!canShowIcon()) fightingIcon.gameObject.SetActive(false);
            else fightingIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(PlayFunPanel.module, false));
        }

        // Same fund rule as in showMenu: shown only while the fund is open and FirstCharge is
        // closed.
        if (getIconByName("fund") != null) getIconByName("fund").gameObject.SetActive(MainWinUtil.isOpenFund && !MainWinUtil.IsOpenedFunction("FirstCharge", false) );

        funcIconPanel.gameObject.SetActive(canShowIcon());
        activityIconPanel.gameObject.SetActive(canShowIcon());
        refreshIconPos();
    }
    
    public void showDownIconEffect()
    {
        // Every download-icon operation goes through the award panel. Without it, these methods do
        // nothing.
        if (awardPanel == null) return;
        CustomInlayButton icon = awardPanel.GetIconByName("download");
        // The tip marker appears only when the download icon is active, the background update has
        // finished, and the download reward is not yet pending.
        if (icon != null && icon.gameObject.activeSelf&& AutoUpdateUtil.isUpdatingBgOver && !AutoUpdateUtil.hasDownReward)
        {
            icon.ShowTips(true);
        }
    }

    public void hideDownIcon()
    {
        if (awardPanel == null) return;
        CustomInlayButton icon = awardPanel.GetIconByName("download");
        // The icon is hidden and removed from the award panel once no reward is pending and the
        // background update is either finished or ignored.
        if (icon != null && !AutoUpdateUtil.hasDownReward && (AutoUpdateUtil.isUpdatingBgOver ||AutoUpdateUtil.isIgnoreUpdateBgResource))
        {
            icon.gameObject.SetActive(false); 
            awardPanel.RemoveIcon(icon);
        }
    }

        public void updateMapLabel(int sceneId)
        {
    
        }

    public void setVisible(bool isVisible)
    {
        // In area and fighting-fuben modes, the isVisible argument is ignored. The buttons are
        // re-placed in the non-instance layout, which also hides pauseAndExit and, in these modes,
        // setting and mail, and the announce icon is forced off with flag 1.
        if (FuBenUtil.isArea() || FuBenUtil.isFightingFuBen())
        {
            refreshAllTipIcon(false);
            showAnnounce(isAnnounce,1);
            return;
        }
        content.gameObject.SetActive(isVisible);
    }

    public void hideAllIconWithoutMap(bool isHide)
    {
    }

    public void hideHookIcon(bool isHide)
    {
        // hookIcon is tested through the Unity object boolean conversion, so a destroyed sprite is
        // skipped as well.
        if (hookIcon)
        {
            hookIcon.gameObject.SetActive(!isHide);
        }
    }

    public void updateSettingNotice()
    {
        // The first true visibility setting, checked in this order, picks performance levels 1 to
        // 4. If none is true, the level is left unchanged, and the visibility and map fluency
        // settings are still applied.
        if (SettingData.getInstance().VoData.isShieldAllPlayer)
        { 
            SettingControl.getInstance().perpormance_level =1; 
        }
        else if (SettingData.getInstance().VoData.isShowFivePlayer)
        { 
            SettingControl.getInstance().perpormance_level = 2; 
        }
        else if (SettingData.getInstance().VoData.isShowTenPlayer)
        { 
            SettingControl.getInstance().perpormance_level = 3;
        }
        else if (SettingData.getInstance().VoData.isShowTwentyPlayer)
        { 
            SettingControl.getInstance().perpormance_level = 4;
        }
        SettingControl.getInstance().setUserVisible();
        GlobalVar.map.fluencyMap();
    }

    public void showEverything(bool isShow)
    {
        // Effects are restored as the slide-in starts and hidden before the slide-out. Hiding also
        // closes both sub panels so they do not stay open off-screen.
        if (isShow)
        {
            iTween.MoveTo(content.gameObject, iTween.Hash("position", new Vector3(px, py, pz), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd"));
            reverseAllEffect(true);
        }
        else
        {
            reverseAllEffect(false);
            iTween.MoveTo(content.gameObject, iTween.Hash("position", new Vector3(px + 570, py + 360, pz), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd"));
            if (awardPanel != null) awardPanel.SetEnable(false);
            if (playFunPanel != null) playFunPanel.SetEnable(false);
        }
    }

    public void delayReverseAllEffect()
    {
        
        reverseAllEffect(true);
        
    }

    public void returnClickActivityIcon(string id)
    {
        CustomInlayButton icon = getIconByName(id);
        if (icon != null)
        {
            icon.playEffects(false);
        }
    }

    public void updateSingleTipIcon()
    {
        showTipsIcon(true);
    }

    public void UpdateChargeIcon(int statue)
    {
        
		// The statue argument is not read. Only the FirstCharge module state decides the branch.
		if (!MainWinUtil.IsOpenedFunction ("FirstCharge", false))
		{
            // During a scene change, first-charge is hidden at once and fund follows isOpenFund.
            // Otherwise the change goes through the frame timer: disapperIcon for first-charge,
            // then showFundIcon, which was given 40 where disapperIcon uses 20.
            if (LoadingScreen.isChangeScene)
            {
                if (getIconByName("theFirstCharge"))
                {
                    getIconByName("theFirstCharge").gameObject.SetActive(false);
                }
                if (getIconByName("fund") != null) getIconByName("fund").gameObject.SetActive(MainWinUtil.isOpenFund);
            }
            else
            {
                disapperIcon("theFirstCharge");
                FrameTimerManager.getInstance().add(40, 1, showFundIcon);
            }

		}
		else
		{
			// While FirstCharge is open, its icon also needs isOpenFristCharge, and fund is hidden
			// through the timer.
			if (getIconByName ("theFirstCharge") != null) getIconByName ("theFirstCharge").gameObject.SetActive (MainWinUtil.IsOpenedFunction ("FirstCharge", false) && MainWinUtil.isOpenFristCharge);
			FrameTimerManager.getInstance ().add (30, 1, hideFundIcon);
		}
		
        refreshIconPos();
    }

    void showFundIcon()
    {
        // Runs from the timer, applies the fund state, schedules a relayout, then removes itself
        // from FrameTimerManager.
        if (getIconByName("fund") != null) getIconByName("fund").gameObject.SetActive(MainWinUtil.isOpenFund);
        refreshIconPos();
        FrameTimerManager.getInstance().remove(showFundIcon);
    }
    void hideFundIcon()
    {
        if (getIconByName("fund") != null) getIconByName("fund").gameObject.SetActive(false);
        refreshIconPos();
        FrameTimerManager.getInstance().remove(hideFundIcon);
    }
    /// <summary>
    /// Shared by disapperIcon, PlayIconDisapper and loadeffectComplete. A second disapperIcon call
    /// before the timer fires replaces the name, so only the latest icon is handled.
    /// </summary>
    string disapperIconName;
    public void disapperIcon(string name)
    {
        disapperIconName = name;
       FrameTimerManager.getInstance().add(20,1, PlayIconDisapper);
    }

    void PlayIconDisapper()
    {
        // The FirstCharge request with TIP_BUTTON is sent whatever name is stored. The stored icon
        // is then hidden and the row relaid.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", -1, (int)ShowWinodowType.TIP_BUTTON, null));
        FrameTimerManager.getInstance().remove(PlayIconDisapper);
        if (getIconByName(disapperIconName) != null) getIconByName(disapperIconName).gameObject.SetActive(false);
        refreshIconPos();
    }

    GameObject iconDisapperEffect;
    void loadeffectComplete(LoadParam param)
    {
        // Only when the stored icon still exists does this spawn "Icon_disappear" at the icon's
        // local position, hide the icon and schedule DestroyEffect. The loaded resource is
        // released in either case.
        if (getIconByName(disapperIconName))
        {
            iconDisapperEffect = Object.Instantiate(param.assetbundle.Load("Icon_disappear")) as GameObject;
            iconDisapperEffect.transform.parent = content.transform;
            iconDisapperEffect.transform.localScale = Vector3.one;
            iconDisapperEffect.name = "Icon_disappearEffect";
            iconDisapperEffect.transform.localPosition = getIconByName(disapperIconName).transform.localPosition;
            EffectUitl.resetShader(iconDisapperEffect.transform);
            getIconByName(disapperIconName).gameObject.SetActive(false);
            FrameTimerManager.getInstance().add(15, 1, DestroyEffect);
        }

        LoadManager.getInstance().removeResource(param.url);
    }

    void DestroyEffect()
    {
        if (iconDisapperEffect != null) Object.Destroy(iconDisapperEffect.gameObject);
        refreshIconPos();
        FrameTimerManager.getInstance().remove(DestroyEffect);
    }

    static bool isShowWealthyEffect = true;
    /// <summary>
    /// Static, so it is shared by every panel instance. Once the player opens first-charge or
    /// ShowFirstChargeEffect runs, IconOpenSwitch stops starting the effect.
    /// </summary>
    static bool isShowFirstChargeEffect = true;
    internal void ShowFirstChargeEffect()
    {
        // Replaces the attention effect with the tip marker and clears the static flag, so later
        // IconOpenSwitch calls do not start the effect again.
        if (getIconByName("theFirstCharge") != null)
        {
            getIconByName("theFirstCharge").ShowTips(true);
            isShowFirstChargeEffect = false;
            getIconByName("theFirstCharge").playEffects(false);
        }
    }
    private void onClickHandler(GameObject go)
    {
        // Single-argument form used as the onClick delegate. It forwards a press, so the handler
        // below always proceeds.
        onClickHandler(go, true);
    }
    
    private void onClickHandler(GameObject go, bool press)
    {
        // Dispatch is by GameObject name, the same string getIconByName uses. Renaming an icon
        // therefore changes both its lookup and its action. pos is the icon's position in the
        // window, passed to windows opened in BUTTON mode.
        if (!press) return;
        ActivityIcon icon = go.GetComponent<CustomInlayButton>();
        MyVector pos = MainWinUtil.getGoPosInWindow(icon.gameObject);
        switch (icon.name)
        {
            case "map":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mapWorld", (int)MapWinType.ALL, (int)ShowWinodowType.BUTTON, pos));
                break;
            // Clicking announce turns off the flash setting that showAnnounce checks, so the
            // highlight does not come back on later refreshes.
            case "announce":
                if (announceIcon != null)
                {
                    announceIcon.setEffectVisible(false);
                    SettingData.getInstance().VoData.isAnnounceFlash = false;
                }
                SettingData.getInstance().VoData.IsOpenAnnouncement = true;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", (int)ShowWinodowType.NORMAL, (int)ShowWinodowType.NORMAL));
                break;
            case "setting":
                // Clicks on setting are ignored while newbie guiding is running.
                if (!NewBieUtil.IsGuiding())
                {
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", (int)ShowWinodowType.NORMAL, (int)ShowWinodowType.BUTTON, pos));
                }
                break;
            // reward and playFun are the function-row buttons that toggle their sub panels. The
            // constructor creates those panels only when the buttons exist.
            case "reward":
                awardPanel.showOrHide();
                break;
            case "playFun":
                playFunPanel.showOrHide();
                break;
            case "theFirstCharge":
                (icon as CustomInlayButton).ShowTips(false);
                (icon as CustomInlayButton).playEffects(false);
                isShowFirstChargeEffect = false;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, (int)ShowWinodowType.Adivity, null));
                break;

            case "accrualRecharge":
                (icon as CustomInlayButton).ShowTips(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("accrualRechareWindow", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000018":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "dayRecharge":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DayRechargeWindow", 0, (int)ShowWinodowType.BUTTON, pos));
                break;
            case "mail":
                // Mail cannot be opened in a cross-server scene. An alert is shown and the handler
                // returns before the request is sent.
                if (FuBenUtil.isCrossServer)
                {
                    OperateAlert.getInstance().show("跨服场景内无法打开");
                    return;
                }
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mail", (int)ShowWinodowType.NORMAL, (int)ShowWinodowType.NORMAL));
                break;
            case "dailyTask":
               AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DailyTaskWindow", 0, (int)ShowWinodowType.Adivity, null)); //每日任务
                

                break;
            case "xianzhong":
                (icon as CustomInlayButton).ShowTips(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("greenFieldWindow", 0, (int)ShowWinodowType.Adivity, null));//试练
                break;
            case "WealthyIcon":
                isShowWealthyEffect = false;
                (icon as CustomInlayButton).ShowTips(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("WealthyFromSkyWindow", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000020":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FECarInfoWindow", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000007":
                FactionHegemontRankWindow.getInstance().show();  //帮派霸主排名
                break;
            case "100000024":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("WonderActivityWindow", 0, (int)ShowWinodowType.Adivity, null));//精彩活动
                break;
            case "100000031":
                // The static activity id is set before the open request, so the same "activity"
                // window is told which activity to show.
                ActivityWindow.activityId = 100000031;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "bosssystem":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, (int)ShowWinodowType.Adivity, null));//BOSS
                AppFacade.getInstance().SendNotification("sClickTipIcon", TipsIconVo.GetModuleIdByName(icon.name));
                break;
            case "100000034":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionsiegeaction", (int)MapWinType.ALL, (int)ShowWinodowType.BUTTON, null));//攻成
                break;
            case "100000041":
                // The request carries a BaseVo from RandomPoint rather than a window parameter.
                AppFacade.getInstance().SendNotification("sTransferToSpecialPosition", RandomPoint());//沧海遗迹
                break;
            case "100000051":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpanLadder", 0, (int)ShowWinodowType.BUTTON, null));
                break;
            case "openServerActivity":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("openServerActivity", 0, (int)ShowWinodowType.Adivity, null)); //单服活动
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "combineServerActivity":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("combineServerActivity", 0, (int)ShowWinodowType.Adivity, null)); //合服活动 
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "spanServerActivity":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("spanServerActivity", 0, (int)ShowWinodowType.Adivity, null));  //跨服活动
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "dailyServerActivity":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("dailyServerActivity", 0, (int)ShowWinodowType.Adivity, null));  //日常活动
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "festivalServerActivity":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("festivalServerActivity", 0, (int)ShowWinodowType.Adivity, null));  //节日活动
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "panic":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying", 0, (int)ShowWinodowType.Adivity, null));
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "fund":
                // Marks the fund as opened, which stops showFundTips from restarting the fund
                // effect.
                isFundOpened = true;
                (icon as CustomInlayButton).playEffects(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FundWindow", 0, (int)ShowWinodowType.Adivity, null));  //基金
                break;
            case "treasure":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Treasure", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "treasure_box":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TreasurePavilion", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "logingift":
                // Sets showWin before asking for the login-gift data again.
                LoginGiftDataCenter.showWin = true;
                AppFacade.getInstance().SendNotification("sObtainLoginGift");
                break;
            case "ZhenMo":
                if (MainWinUtil.isOpenMonsterTower) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MagicTower", (int)ShowWinodowType.NORMAL, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000043":
                AppFacade.getInstance().SendNotification("sKillPeople");
                break;
            case "100000044"://竞技之巅
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000045"://竞技之巅
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000048"://精英赛
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionVS", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000046":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(LuckySpinConfig.OpenWindow(), 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "100000047":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Hunter", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "loveGift":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("LoveGift", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "spanRank":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpanRank", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "limitedSale":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("limitedSale", 0, (int)ShowWinodowType.Adivity, null));
                (icon as CustomInlayButton).playEffects(false);
                break;
            case "rebate":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Rebate", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "PropSale":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PropSale", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "treasureHunt":
                AppFacade.getInstance().SendNotification("sOpenTreasureHunt");
                break;
            case "bindGift":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BindGift", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "rechargeLucky":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("RechargeLucky", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "memberClub":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("memberClub", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "scratchCard":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("scratchCard", 0, (int)ShowWinodowType.Adivity, null));
                break;
            case "moneyCat":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MoneyCat", 0, (int)ShowWinodowType.Adivity, null));
                break;
            // Festival icons share one window. Any other unmatched numeric name is an activity id;
            // a name that is not a number opens nothing.
            default:
                if (ServingActivityConfig.isFestival(icon.name))
                {
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("festivalServerActivity", 0, (int)ShowWinodowType.Adivity, null)); 
                    (icon as CustomInlayButton).playEffects(false);
                    return;
                }
                (icon as CustomInlayButton).playEffects(false);
                int activityId;
                if (int.TryParse(icon.name, out activityId))
                    AppFacade.getInstance().SendNotification("sClickActivity", activityId);
                break;
        }
    }
    

    public void OpenActivityPanel()
    {
        // Does nothing while the menu is hidden, which includes any time the last canShowIcon call
        // returned false.
        if (!isShowMenu) return;

        if (IsOpen)
        {
            arrow.showNormalState();
        }else
        {
            arrow.showClickState();
        }
        // The arrow sprite follows IsOpen and is always drawn at 0.9 scale.
        arrow.transform.localScale =Vector3.one*0.9f;
        CustomInlayButton icon;
        int iconPosY = 0;

        int length = activityIconList.Count;
        for (int i = 0; i < length; i++)
        {
            icon = activityIconList[i];
            if (!icon.gameObject.activeSelf) continue;
            // Open tweens each active icon to the slot layout would give it, counted over active
            // icons only. Closed tweens every active icon to (350, -120, 700), skipping icons
            // whose x is already 350.
            if (IsOpen)
            {
                iTween.MoveTo(icon.gameObject, iTween.Hash("position", new Vector3(getIconPos(iconPosY, 2).x, getIconPos(iconPosY, 2).y, -10), "time", MainWinUtil.newIconShowTime, "islocal", true));
            }
            else
            {
                if (icon.transform.localPosition.x != 350)
                {
                    iTween.MoveTo(icon.gameObject, iTween.Hash("position", new Vector3(350, -120, 700), "time", MainWinUtil.newIconShowTime, "islocal", true));
                }
            }
            iconPosY++;
        }

        // The function row is handled the same way, with its own slot count starting again from 0.
        iconPosY = 0;
        length = functionIconList.Count;
        for (int i = 0; i < length; i++)
        {
            icon = functionIconList[i];
            if (!icon.gameObject.activeSelf) continue;
            if (IsOpen)
            {
                iTween.MoveTo(icon.gameObject, iTween.Hash("position", new Vector3(getIconPos(iconPosY, 1).x, getIconPos(iconPosY, 1).y, -10), "time", MainWinUtil.newIconShowTime, "islocal", true));
            }
            else
            {
                if (icon.transform.localPosition.x != 350)
                {
                    iTween.MoveTo(icon.gameObject, iTween.Hash("position", new Vector3(350, -120, 700), "time", MainWinUtil.newIconShowTime, "islocal", true));
                }
            }
            iconPosY++;
        }
    }

    public void updateRechargeIcon(int num)//累计充值图标更新
    {
        if (getIconByName("accrualRecharge") != null)
        {
            // The number is shown on the icon, and the tip marker is shown only while it is
            // positive.
            getIconByName("accrualRecharge").setNumData(num);
            getIconByName("accrualRecharge").ShowTips(num>0);
        }
    }


    public void removeAccrualRechargeIcon()
    {
        CustomInlayButton icon = getIconByName("accrualRecharge");
        if (icon != null)
        {
            removeFunctionIconIcon(icon);
            refreshIconPos();
        }
    }


    public void RemoveDayRechargeIcon()
    {
    }

    public void AddDayRechargeIcon()
    {
    }

    public void CustInlayBtnShowTips(string iconName, bool isShow)
    {
        // Lookup order is this panel's lists, then the award panel, then the play-fun panel.
        CustomInlayButton btn = null;
        btn = getIconByName(iconName);
        if (btn == null && awardPanel != null)
        btn = awardPanel.GetIconByName(iconName);
        if (btn == null && playFunPanel != null) btn = playFunPanel.GetIconByName(iconName);
        // For festivalServerActivity with no matching icon, the first showingList id of 5 or more
        // is taken and its configured icon gets the tip. List.Find returns 0 when no id qualifies,
        // which ends the call.
        if (btn == null && iconName == "festivalServerActivity")
        {
            int festivalId = showingList.Find(delegate(int i) { return i >= 5; });
            if (festivalId == 0) return;
            iconName = JsonUtil.getString(ServingActivityConfig.getConfig(), "icon." + festivalId);
            if (getIconByName(iconName) != null) getIconByName(iconName).ShowTips(isShow);
            else DebugManager.LogError("other festival icon is null");
        }
        if (btn != null)
        {
            // The challenge icon ignores isShow. Its tip follows tip states 1010 and 1026, either
            // of which being 1 turns it on.
            if (iconName == "challenge")
            {
                btn.ShowTips(TipsIconVo.tipsStatue[1010] == 1 || TipsIconVo.tipsStatue[1026] == 1);
            }
            else btn.ShowTips(isShow);
        }
        // The mail button is not in either list, so it is handled separately. The sub panels then
        // refresh their own tip summaries whenever they hold the named icon.
        if (mailIcon != null && iconName == "mail") mailIcon.ShowTips(isShow);
        if (awardPanel != null && awardPanel.GetIconByName(iconName) != null) awardPanel.SetTipsData();
        if (playFunPanel != null && playFunPanel.GetIconByName(iconName) != null) playFunPanel.SetTipsData();
    }
    
    public void UpdataWonderActivityIcon(object data)
    {
    }

    public void aiFubenIconButtonShow(bool isShow,bool isReflashPos=true)
    {
		if (activityIconList == null) {
			return;	
		}
		
        CustomInlayButton icon;
        int max = activityIconList.Count;
        CustomInlayButton btn = null;
        // Only the activity grid is searched for aiFuben. If it is absent, nothing happens and no
        // relayout is scheduled.
        for (int i = 0; i < max; i++)
        {
            icon = activityIconList[i];
            if (icon.name == "aiFuben")
            {
                btn = icon;
                break;
            }
        }
        if (btn == null) return;
        btn.gameObject.SetActive(isShow);
        if (isReflashPos)
        {
            refreshIconPos();
        }
    }

    BaseVo RandomPoint()
    {
        // Scene 10400 with each coordinate moved by UnityEngine.Random.Range(-300, 300). The
        // integer overload excludes the upper bound, so posX falls in 6226–6525 and posY in
        // 5756–6355.
        BaseVo point = new BaseVo();
        point.sceneId = 10400;
        point.posX = 6526 + UnityEngine.Random.Range(-300, 300);
        point.posY = 6056 + UnityEngine.Random.Range(-300, 300);
        return point;
    }


    internal void CreateReward()
    {
    }


    internal void IsShowWealthyIcon()
    {
    }

    public CustomInlayButton GetNewBieIcon(string iconName)
    {
        newbieIconName = iconName;
        newbieIcon = getIconByName(iconName);
        if (newbieIcon == null)
        {
            newbieIcon = playFunPanel.GetIconByName(iconName);
            if (newbieIcon == null)
            {
                newbieIcon = awardPanel.GetIconByName(iconName);
                if (newbieIcon != null) newbieIcon = rewardIcon;
            }
            else newbieIcon = fightingIcon;
        }

        if (!newbieIcon.gameObject.activeSelf)
        {
            AddNewIcon();
        }
        return newbieIcon;
    }

    public void ShowNewbie(bool isOnlyTip = false)
    {
        // With isOnlyTip the guide is ended. Otherwise the guide points at the icon stored by
        // GetNewBieIcon, if there is one.
        if (isOnlyTip) NewBieUtil.GuideOver();
        else if (newbieIcon != null) NewBieUtil.ShowGuiding(newbieIcon, null);
    }

    public void AddNewIcon()
    {
        int index = getFuncBtnIndexByName(newbieIcon.name);
        int length = functionIconList.Count;
        int iconCount = 0;
        Vector2 pos;
        for (int i = 0; i < length; i++)
        {
            if (functionIconList[i].gameObject.activeSelf)
            {
                if (i > functionIconList.IndexOf(newbieIcon))
                {
                    iconCount++;
                    pos = getIconPos(index + iconCount, 1);
                    iTween.MoveTo(functionIconList[i].gameObject, iTween.Hash("position", new Vector3(pos.x, pos.y, -10), "time", MainWinUtil.newIconShowTime, "islocal", true));
                }
            }
        }
        pos =getIconPos(index, 1);
        newbieIcon.gameObject.SetActive(true);
        refreshIconPos();
        newbieIcon.setLocation(pos.x, pos.y, -10);
    }

    internal void showFundTips(bool show)
    {
        if (getIconByName("fund") != null)
        {
            getIconByName("fund").ShowTips(show);
            // The effect is restarted only while the fund has never been clicked and the fund has
            // no active awards.
            if(!isFundOpened && FundUtil.ActiveAwardNum ==  0) getIconByName("fund").playEffects(true);
        }
    }

    public void updateLoginGift(object data)
    {
        Hashtable body = data as Hashtable;
        // The payload must hold an int "updateType" and a bool "isActive". ADD creates the icon in
        // the activity grid (type 4) and opens LoginGiftWindow. DELETE removes it, closes the
        // window and returns before the tip step. UPDATE only sets the tip.
        int updateType = (int)body["updateType"];
        bool isActive = (bool)body["isActive"];
        CustomInlayButton icon = getIconByName("logingift");
        switch (updateType)
        {
            case (int)loginGiftUpdateType.ADD:
                if (icon == null) icon = addNewIcon("logingift", 4);
                if (icon != null && icon.gameObject.activeSelf == false)  icon.gameObject.SetActive(true);
                MainWinUtil.OpenFunction("LoginGiftWindow", true);
                break;
            case (int)loginGiftUpdateType.DELETE:
            if (icon != null)
                {
                    removeActivityIcon(icon);
                    MainWinUtil.OpenFunction("LoginGiftWindow", false);
                }
                return;
            case (int)loginGiftUpdateType.UPDATE:
                break;
        }
        if (icon != null)
        {
            icon.ShowTips(isActive);
        }
    }

    internal void showMemberClubIcon(bool isShow)
    {
        CustomInlayButton icon = getIconByName("memberClub");
        // Showing creates or reactivates the icon and sets the flag that showMenu feeds into
        // OpenFunction. Hiding removes the icon and leaves the flag unchanged.
        if (isShow)
        {
            if (icon ==null)
            {
                icon = addNewIcon("memberClub", 2);
            }
            else icon.gameObject.SetActive(isShow);
            isOpenMemberClub = isShow;
            refreshIconPos();

        }
        else{
            if (icon != null) removeActivityIcon(icon);
        }
    }

    internal void showLoveGiftIcon(bool isShow)
    {
        // Only an existing loveGift icon is toggled; none is created here. The flag still changes,
        // and showMenu and IconOpenSwitch also require MainWinUtil.isOpenLoveGift.
        if (getIconByName("loveGift") != null) getIconByName("loveGift").gameObject.SetActive(isShow);
        isOpenLoveGift = isShow;
        refreshIconPos();
    }

    internal void showBindGiftIcon(bool isShow)
    {
        CustomInlayButton icon = getIconByName("bindGift");
        if (isShow)
        {
            if (icon == null)
            {
                icon = addNewIcon("bindGift", 2);
            }
            else icon.gameObject.SetActive(isShow);
            isOpenBindGift = isShow;
            refreshIconPos();

        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
    }

    internal void showRechargeLuckyIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("rechargeLucky");
        // Shown icons are created with their effect playing or simply reactivated without
        // restarting it. Hidden ones are destroyed, not deactivated. The rebate, PropSale and
        // similar methods below follow the same pattern.
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("rechargeLucky", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);

        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showMoneyCatIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("moneyCat");
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("moneyCat", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);
        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showTreasureBoxIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("treasure_box");
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("treasure_box", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);
        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showScratchCardIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("scratchCard");
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("scratchCard", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);
        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showSpanRankIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("spanRank");
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("spanRank", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);
        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showRebateIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("rebate");
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("rebate", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);
        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showPropSaleIcon(bool show)
    {
        CustomInlayButton icon = getIconByName("PropSale");
        if (show)
        {
            if (icon == null)
            {
                icon = addNewIcon("PropSale", 2);
                icon.playEffects(true);
            }
            else icon.gameObject.SetActive(true);

        }
        else
        {
            if (icon != null) removeActivityIcon(icon);
        }
        refreshIconPos();
    }

    internal void showLimitedSaleIcon()
    {
        CustomInlayButton icon = getIconByName("limitedSale");
        // An existing icon follows the limitedSale module state. A missing one is created without
        // checking that state.
        if (icon != null) icon.gameObject.SetActive(MainWinUtil.IsOpenedFunction("limitedSale", false));
        else icon = addNewIcon("limitedSale", 2);
        refreshIconPos();
    }
    internal void showLimitedSaleTips(bool isShow)
    {
        CustomInlayButton icon = getIconByName("limitedSale");
        if (icon != null) icon.ShowTips(isShow);
    }

    internal void showMoneyCatTip(bool isShow)
    {
        CustomInlayButton icon = getIconByName("moneyCat");
        if (icon != null) icon.ShowTips(isShow);
    }


    internal void showNewOpenIcon()
    {
        // Each sub panel refreshes its contents first. Then the button that opens it follows
        // canShowIcon and its module's open state.
        if (rewardIcon != null)
        {
            if (awardPanel != null) awardPanel.IconOpenSwitch();
            if (!canShowIcon()) rewardIcon.gameObject.SetActive(false);
            else rewardIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(AwardPanel.module, false));
        }

        if (fightingIcon != null)
        {
            if (playFunPanel != null) playFunPanel.IconOpenSwitch();
            if (!canShowIcon()) fightingIcon.gameObject.SetActive(false);
            else fightingIcon.gameObject.SetActive(MainWinUtil.IsOpenedFunction(PlayFunPanel.module, false));
        }

        refreshIconPos();
    }
}
}
