/*
 * Builds the vertical tab column shown beside a window, one button per sub-panel of the current
 * menu group. setType must choose the group and the open window before Start runs. Start fills the
 * static dicList with one label→panel-name dictionary per group, then createChildren makes the
 * buttons. A click either switches a sub-type inside the window that is already open, or asks for
 * a new window through the "menuOpen" notification. setSelected then restyles the tabs so the
 * active one looks wider and darker. Other code uses the static isContain to test whether a window
 * name belongs to any tab group.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// 显示窗口按钮
/// </summary>
public class ButtonList : MonoBehaviour
{
    /// <summary>
    /// Public constant width of the tab column.
    /// </summary>
    public static int ButtonListWidth = 63;

    protected GameObject content;

    /// <summary>
    /// Holds the Button objects in creation order; setSelected and ReSetBtnColor walk it by index.
    /// </summary>
    public ArrayList pageArr;//页面按钮

    /// <summary>
    /// Maps each tab's display label to the panel or sub-type name. That name becomes the button's
    /// GameObject name.
    /// </summary>
    public Dictionary<string, string> dictionary;       //name,model children
    /// <summary>
    /// One dictionary per group, added in ListType order so that dicList[(int)type] is the group's
    /// tabs. Static and rebuilt on each Start.
    /// </summary>
    public static List<Dictionary<string, string>> dicList;

    public static ButtonList instance;

    /// <summary>
    /// One-shot callback: createChildren calls it once after building the buttons, then clears it.
    /// </summary>
    public VoidCallback onCreateCompletely;


    /// <summary>
    /// Registers this component as the shared instance as soon as it is constructed.
    /// </summary>
    public ButtonList()
    {
        instance = this;
    }

    /// <summary>
    /// Index into dicList. The -1 default is not a valid index, so setType must set it before
    /// createChildren runs.
    /// </summary>
    int currType = -1;

    /// <summary>
    /// Panel name of the window now shown. It is compared with button names to find the selected
    /// tab.
    /// </summary>
    string windowName = "";

    /// <summary>
    /// Order must match the order of the dicList.Add calls in Start: LUCKYSPIN is index 0 and
    /// TALISMAN is index 17.
    /// </summary>
    public enum ListType
    {
        LUCKYSPIN,
        PURCHASESPIN,
        RECHARGESPIN,
        FACTIONSIEGESTORE,
        FUBEN,
        DAILY_TASK,
        PACK,
        EQUIP,
        SHOP,
        PLAYER,
        SOCIALIZE,
        MAP,
        MALL,
        FACTIONSHOP,
        DIVINE,
        RANKING,
        PETANDMOUNT,
        TALISMAN,
    }
    /// <summary>
    /// Name of the window that was open before the last click that opened a new window.
    /// </summary>
    string preWindowName = "";

    /// <summary>
    /// Default local position of the column; setLocation overrides it.
    /// </summary>
    float px = -133f;
    float py = -75f;

    /// <summary>
    /// Style given to each button; SetStyleName must run before Start to take effect.
    /// </summary>
    string styleName = "ButtonSwitch";

    void Start()
    {
        name = "ButtonList";

        // Dictionary.Add throws on a duplicate key, so two tabs in one group must not resolve to
        // the same label.
        dicList = new List<Dictionary<string, string>>();

        //幸运转盘
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(111000), LuckySpinConfig.PurchaseSpin);
        dictionary.Add(LanUtil.getValue(111001), LuckySpinConfig.RechargeSpin);
        dicList.Add(dictionary);

        //转盘积分商店
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(111000), LuckySpinConfig.PurchaseSpin);
        dicList.Add(dictionary);

        //礼金商店
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(111001), LuckySpinConfig.RechargeSpin);
        dicList.Add(dictionary);

        //阵营商店
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(110200), FactionSiegeStoreWindow.FactionSiegeConfig.GIFT_SHOP);
        dictionary.Add(LanUtil.getValue(110201), FactionSiegeStoreWindow.FactionSiegeConfig.GOLD);
        dictionary.Add(LanUtil.getValue(110202), FactionSiegeStoreWindow.FactionSiegeConfig.CHATELAIN);
        dicList.Add(dictionary);

        //副本
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(110203), FubenConfig.Single);
        dictionary.Add(LanUtil.getValue(110204), FubenConfig.Double);
        // Optional dungeon tabs are added only when their feature switch in MainWinUtil is on at
        // Start.
        if (MainWinUtil.isOpenDragonDen)
            dictionary.Add(LanUtil.getValue(110495), FubenConfig.multiple);
        if (MainWinUtil.isOpenAntDenScript)
            dictionary.Add(LanUtil.getValue(110496), FubenConfig.Demon);
        if (MainWinUtil.isOpenFiveElements)
            dictionary.Add(LanUtil.getValue("五行试炼"), FubenConfig.Five);
        if (MainWinUtil.isOpenBuryGod)
            dictionary.Add("蜀山禁地", FubenConfig.BuryGod);
        dicList.Add(dictionary);

        //日常
        dictionary = new Dictionary<string, string>();
        // Daily tabs use plain sub-type codes as names; DailyTaskWindow.setType receives them when
        // a tab is clicked.
        dictionary.Add(LanUtil.getValue(110205), "101");
        dictionary.Add(LanUtil.getValue(110206), "102");
        dictionary.Add(LanUtil.getValue(110207), "103");
        dictionary.Add(LanUtil.getValue(110208), "104");
        dicList.Add(dictionary);

        //背包
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("100200"), "pack");
        dictionary.Add(LanUtil.getValue("107400"), "CompoundWindow");
        dictionary.Add(LanUtil.getValue("107550"), "EquipResolve");
        dictionary.Add(LanUtil.getValue("107700"), "Warehouse");
        dicList.Add(dictionary);

        //装备
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("100501"), "equipintensify");
        dictionary.Add(LanUtil.getValue("100502"), "equipupgrade");
        dictionary.Add(LanUtil.getValue("100520"), "EquipToOrange");
        dictionary.Add(LanUtil.getValue("100547"), "equipwash");
        dictionary.Add(LanUtil.getValue("107650"), "EquipInlay");
        dictionary.Add(LanUtil.getValue("107670"), "EquipInherit");
        dicList.Add(dictionary);

        //商店
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(106709), ShopConfig.BUYBACK);
        dictionary.Add(LanUtil.getValue(106700), ShopConfig.DRUG);
        dictionary.Add(LanUtil.getValue(106770), ShopConfig.EQUIP);
        dictionary.Add(LanUtil.getValue(106706), ShopConfig.EXPLOIT);
        dictionary.Add(LanUtil.getValue(110209), ShopConfig.REPUTATION);
        if (MainWinUtil.isOpenMonsterTower)
            dictionary.Add("积 分", ShopConfig.POINTS);
        dicList.Add(dictionary);

        //人物
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(102802), "playerInfo");
        dictionary.Add(LanUtil.getValue(105478), "skill");
        dictionary.Add(LanUtil.getValue(110210), "fashion");
        dictionary.Add(LanUtil.getValue(106500), "wingWindow");
        dictionary.Add(LanUtil.getValue(105605), "flyUpWindow");
        dictionary.Add(LanUtil.getValue(107501), "ChangeLifeWindow");
        dicList.Add(dictionary);

        //社交
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(100000), "friend");
        dictionary.Add(LanUtil.getValue(107903), "marriage");
        dictionary.Add(LanUtil.getValue(110700), "Sworn");
        dicList.Add(dictionary);

        //世界
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("105003"), "mapWorld");
        dicList.Add(dictionary);

        //商城
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("100931"), MallConfig.LIMIT);
        dictionary.Add(LanUtil.getValue("100903"), MallConfig.STRONGER);
        dictionary.Add(LanUtil.getValue("100904"), MallConfig.PET);
        dictionary.Add(LanUtil.getValue("100901"), MallConfig.USUAL);
        dictionary.Add(LanUtil.getValue("100913"), MallConfig.FASHION);
        dictionary.Add(LanUtil.getValue("100918"), MallConfig.GIFT_SHOP);
        dicList.Add(dictionary);

        //工会商店
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(102805), "prop");
        dicList.Add(dictionary);

        //活动
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue(101207), "divine");
        dicList.Add(dictionary);

        //排行成就
        dictionary = new Dictionary<string, string>();
        if (MainWinUtil.isOpenRank)
            dictionary.Add(LanUtil.getValue("100380"), "ranking");
        dictionary.Add(LanUtil.getValue("100351"), "achievement");
        dicList.Add(dictionary);

        //宠物
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("105004"), "cutePet");
        dictionary.Add(LanUtil.getValue("105005"), "mount");
        if (MainWinUtil.isOpenMountEquip)
            dictionary.Add(LanUtil.getValue(110900), "MountEquip");
        dictionary.Add(LanUtil.getValue(110750), "MountIllusion");
        dicList.Add(dictionary);

        //法宝
        dictionary = new Dictionary<string, string>();
        dictionary.Add(LanUtil.getValue("108400"), "TalismanUpgrade");
        dictionary.Add(LanUtil.getValue("108401"), "TalismanSoul");
        dicList.Add(dictionary);

        createChildren();
    }

    /// <summary>
    /// Returns true when any group has a tab whose panel name equals panelName. Values are
    /// compared, not labels. Before any Start, dicList is null and the result is false.
    /// </summary>
    public static bool isContain(string panelName)
    {
        bool found = false;
        if (dicList == null) return found;
        Dictionary<string, string>.KeyCollection keys;
        foreach (var item in dicList)
        {
            keys = item.Keys;
            // Leaves the outer loop once the inner loop has found a match.
            if (found) break;
            foreach (var key in keys)
            {
                if (item[key].ToString() == panelName)
                {
                    found = true;
                    break;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Stores the position so a later createChildren keeps it, and moves the column at once.
    /// </summary>
    public void setLocation(float x, float y, float z = 0)
    {
        px = x;
        py = y;
        gameObject.transform.localPosition = new Vector3(px, py, z);
    }

    public void SetStyleName(string _styleName)
    {
        styleName = _styleName;
    }

    /// <summary>
    /// Builds one button per entry of dicList[currType] under a new "content" child, then schedules
    /// setSelected.
    /// </summary>
    protected void createChildren()
    {
        gameObject.transform.localPosition = new Vector3(px, py);
        gameObject.transform.localScale = new Vector3(1, 1);

        GameObject p = this.gameObject;
        content = new GameObject("content");

        // The container takes this object's layer so the UI camera draws it along with its parent.
        content.layer = p.layer;
        content.transform.parent = p.transform;
        content.transform.localPosition = new Vector3(0, 0);
        content.transform.localScale = new Vector3(1, 1);

        Dictionary<string, string> tabs = dicList[currType];

        Dictionary<string, string>.KeyCollection keys = tabs.Keys;

        pageArr = new ArrayList();

        int count = 0;

        string modelConfigName = "";
        Button button;

        foreach (string key in keys)
        {
            button = UICreate.createButton(content, "button", 0, 0, 125, 60);
            button.styleName = styleName;
            button.setFontSize(new Vector3(24, 24, 0));
            button.isClickSound = false;
            button.setText(key);
            button.name = tabs[key];
            // Buttons stack downward 80 units apart in enumeration order: the third tab sits at y
            // = -160.
            button.setLocation(110, count * -80, -10);
            button.setSize(80, 70);
            button.onClick = OnClick;

            // Tabs of locked functions are greyed, except in the mall, shop, daily and siege-store
            // groups, whose tabs are sub-types rather than separate functions.
            if (currType != (int)ListType.MALL && currType != (int)ListType.SHOP &&
                currType != (int)ListType.DAILY_TASK && currType != (int)ListType.FACTIONSIEGESTORE) button.SetBtnGray(!MainWinUtil.IsOpenedFunction((tabs[key]), false));

            // Shows the red dot on a tab when a tip entry's configured module equals the tab's
            // panel name. Its status must be nonzero and the function must be open.
            foreach (var item in TipsIconVo.tipsStatue.Keys)
            {
                modelConfigName = JsonUtil.getString(TipsConfig.getConfig(), "singleTip." + item + ".module");
                if (string.IsNullOrEmpty(modelConfigName))
                    continue;
                if (modelConfigName == tabs[key])
                {
                    button.ShowTips((TipsIconVo.tipsStatue[item] != 0) && MainWinUtil.IsOpenedFunction(modelConfigName, false));
                }
            }
            pageArr.Add(button);
            count++;
        }

        //on creating complete, run call back func init panel.
        FrameTimerManager.getInstance().add(1, 1, setSelected);

        if (onCreateCompletely != null)
        {
            onCreateCompletely();
            onCreateCompletely = null;
        }
    }

    /// <summary>
    /// Restyles every tab by comparing its name with windowName. If a button has no label, it stops
    /// at once and leaves the remaining tabs untouched.
    /// </summary>
    public void setSelected()
    {
        if (pageArr == null) return;
        Button button;
        int tabCount = pageArr.Count;
        for (int i = 0; i < tabCount; i++)
        {
            button = pageArr[i] as Button;
            if (button.label == null) return;
            button.label.color = new Color32(255, 240, 227, 255);
            if (button.name == windowName)
            {
                button.Selected = true;
                // The selected tab grows from 80 to 115 wide and its x moves from 110 to 99, so it
                // sticks out to the left. The y value is kept, truncated to an int.
                button.setSize(115, 70);
                button.FontSize = 26;
                button.setLocation(99, (int)button.gameObject.transform.localPosition.y, -10);
                button.label.transform.localPosition = new Vector3(5, -3, 0);
                // Dungeon and lucky-spin tabs have longer labels and use wider sizes. Selected:
                // 135 wide at x 84, spin tabs at x 93. Unselected: 117 wide at x 88, spin tabs at
                // x 97.
                if (button.name == FubenConfig.BuryGod ||
                    button.name == FubenConfig.Five ||
                    button.name == FubenConfig.Single ||
                    button.name == FubenConfig.Double ||
                    button.name == FubenConfig.multiple ||
                    button.name == FubenConfig.Demon ||
                    button.name == LuckySpinConfig.PurchaseSpin ||
                    button.name == LuckySpinConfig.RechargeSpin
                    )
                {
                    button.setSize(135, 70);
                    button.setLocation(84, (int)button.gameObject.transform.localPosition.y, -10);
                    if (button.name == LuckySpinConfig.PurchaseSpin ||
                    button.name == LuckySpinConfig.RechargeSpin)
                        button.setLocation(93, (int)button.gameObject.transform.localPosition.y, -10);
                }
                button.label.color = Color.black;
                //选择该窗口红点消失
                int moduleID = TipsIconVo.GetModuleIdByName(button.name);
                if (moduleID != 0)
                    AppFacade.getInstance().SendNotification("sClickTipIcon", moduleID);
            }
            else
            {
                button.Selected = false;
                if (button.label == null) return;
                button.label.color = new Color32(218, 198, 162, 255);
                button.setSize(80, 70);
                button.FontSize = 24;
                button.setLocation(110, (int)button.gameObject.transform.localPosition.y, -10);
                button.label.transform.localPosition = new Vector3(5, -3, 0);
                if (button.name == FubenConfig.BuryGod ||
                    button.name == FubenConfig.Five ||
                    button.name == FubenConfig.Single ||
                    button.name == FubenConfig.Double ||
                    button.name == FubenConfig.multiple ||
                    button.name == FubenConfig.Demon ||
                    button.name == LuckySpinConfig.PurchaseSpin ||
                    button.name == LuckySpinConfig.RechargeSpin
                    )
                {
                    button.setSize(117, 70);
                    button.setLocation(88, (int)button.gameObject.transform.localPosition.y, -10);
                    if (button.name == LuckySpinConfig.PurchaseSpin ||
                    button.name == LuckySpinConfig.RechargeSpin)
                        button.setLocation(97, (int)button.gameObject.transform.localPosition.y, -10);
                }
            }
        }
    }

    /// <summary>
    /// Must be called before Start: type chooses the dicList group, and windowName marks the tab
    /// shown as selected.
    /// </summary>
    public void setType(int type, string windowName)
    {
        this.currType = type;
        this.windowName = windowName;
    }

    /// <summary>
    /// Handles a tab click. It ignores clicks during the newbie guide and clicks within 0.5 s of
    /// the previous one. It also ignores clicks on the tab of the window already shown.
    /// </summary>
    private void OnClick(GameObject obj)
    {
        if (!NewBieUtil.isCanOperationWin) return;//新手引导中

        // lastClickTime is shared through MainWinUtil, so the 0.5 s lockout also covers clicks in
        // other menus that use it.
        if (Time.realtimeSinceStartup - MainWinUtil.lastClickTime <= 0.5f)//不让一直点菜单打开窗口
        {
            return;
        }
        else
        {
            MainWinUtil.lastClickTime = Time.realtimeSinceStartup;
        }

        if (obj.name == windowName)//当前显示窗口,点相同处按钮不打开
        {
            return;
        }

        // These groups switch a sub-type inside the window already open instead of opening another
        // window. The button name is passed as the new type.
        if (currType == (int)ListType.SHOP ||
            currType == (int)ListType.MALL ||
            currType == (int)ListType.FACTIONSHOP ||
            currType == (int)ListType.FACTIONSIEGESTORE ||
            currType == (int)ListType.FUBEN ||
            currType == (int)ListType.DAILY_TASK
            )//商店 商城 工会商店
        {

            switch (currType)
            {
                case (int)ListType.SHOP:
                    ShopWindow shopWindow = ModuleConfig.getInstance().getModule("shop") as ShopWindow;
                    if (shopWindow != null)
                        shopWindow.GetComponent<ShopWindow>().setShopType(obj.name);
                    break;
                case (int)ListType.MALL:
                    MallWindow mallWindow = ModuleConfig.getInstance().getModule("Mall") as MallWindow;
                    if (mallWindow != null)
                        mallWindow.GetComponent<MallWindow>().setMallType(obj.name);
                    break;
                case (int)ListType.FACTIONSHOP:
                    FactionShopWindow factionShopWindow = ModuleConfig.getInstance().getModule("factionShop") as FactionShopWindow;
                    if (factionShopWindow != null)
                        factionShopWindow.GetComponent<FactionShopWindow>().setFactionShopType(obj.name);
                    break;
                case (int)ListType.FUBEN:
                    FuBenListWindow fuBenListWindow = ModuleConfig.getInstance().getModule("fuBenList") as FuBenListWindow;
                    // A dungeon tab whose function is still closed returns at once. The selection
                    // stays as it was and no click sound plays.
                    if (fuBenListWindow != null && MainWinUtil.IsOpenedFunction(obj.name, true))
                        fuBenListWindow.GetComponent<FuBenListWindow>().setType(obj.name);
                    else return;
                    break;
                case (int)ListType.DAILY_TASK:
                    DailyTaskWindow dailyTaskWindow = ModuleConfig.getInstance().getModule("DailyTaskWindow") as DailyTaskWindow;
                    if (dailyTaskWindow != null)
                        dailyTaskWindow.GetComponent<DailyTaskWindow>().setType(obj.name);
                    break;
                case (int)ListType.FACTIONSIEGESTORE:
                    FactionSiegeStoreWindow store = ModuleConfig.getInstance().getModule("factionsiegestore") as FactionSiegeStoreWindow;
                    if (store != null)
                    {
                        store.GetComponent<FactionSiegeStoreWindow>().setShopType(obj.name);
                    }
                    break;
                default:
                    break;
            }
            // Moves the selection to the clicked tab only after the window has switched type.
            windowName = obj.name;
            setSelected();
        }
        else if (MainWinUtil.IsOpenedFunction(obj.name, true))
        { 
            preWindowName = windowName;
            windowName = obj.name;
            // Opening goes through the "menuOpen" notification with the new windowName.
            createWindow();

            //选择该窗口红点消失
            int moduleID = TipsIconVo.GetModuleIdByName(obj.name);
            if (moduleID != 0)
                AppFacade.getInstance().SendNotification("sClickTipIcon", moduleID);
        }

        AudioUtil.biaoqianClickBtnSound();

    }

    /// <summary>
    /// True when any entry in the pack's intensify table is flagged and the equip-intensify
    /// function is open.
    /// </summary>
    bool IsShowGreenArrow()
    {
        if (PackListUtil.IntensifyDic != null &&
            PackListUtil.IntensifyDic.ContainsValue(true) &&
            MainWinUtil.IsOpenedFunction("equipintensify"))
            return true;
        return false;
    }

    /// <summary>
    /// Same test as IsShowGreenArrow, using the upgrade table and the equip-upgrade function.
    /// </summary>
    bool IsShowRedArrow()
    {
        if(PackListUtil.UpgradeDic != null &&
            PackListUtil.UpgradeDic.ContainsValue(true) &&
            MainWinUtil.IsOpenedFunction("equipupgrade"))
            return true;
        return false;
    }

    private void createWindow()
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(windowName));
    }

    public void SetArrowEnable()
    { 

    }

    //根据功能开启与否的的开关，功能按钮置灰
    public void ReSetBtnColor()
    {
        Button button;
        int tabCount = pageArr.Count;
        for (int i = 0; i < tabCount; i++)
        {
            button = pageArr[i] as Button;
            if (currType != (int)ListType.MALL &&
                currType != (int)ListType.SHOP &&
                currType != (int)ListType.DAILY_TASK &&
                currType != (int)ListType.FUBEN &&
                currType != (int)ListType.FACTIONSIEGESTORE)
                button.SetBtnGray(!MainWinUtil.IsOpenedFunction((button.name), false));
        }
    }

    /// <summary>
    /// Looks up a tab by panel name, since buttons are named after tabs[key]. It searches only the
    /// direct children of content and returns null before createChildren has run.
    /// </summary>
    public Button GetTab(string tabName)
    {
        if (content == null) return null;
        Transform tf = content.transform.FindChild(tabName);
        if (tf != null)
            return tf.GetComponent<Button>();
        return null;
    }
}
