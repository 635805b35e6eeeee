/*
 * Shows the faction siege store: a tab button list, a horizontal drag list of item slots, the
 * player's gold and bound gold, and a charge button. OnStart builds the UI, which sends a list
 * request for the current tab, and then registers FactionSiegeStoreMediator. The mediator later
 * feeds back full lists to setListData, single updated items to setSingleData, and money changes
 * to setMoney. The selected tab and the window instance are static, so they outlive one window;
 * destroy resets both. A nested FactionSiegeConfig maps tab keys to the numeric shop types sent
 * with the request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Proto;
using AssemblyCSharp;

public class FactionSiegeStoreWindow : Window
{
    /// <summary>
    /// Static, so the window opens on the tab last chosen unless destroy has reset it to the gift
    /// shop.
    /// </summary>
    public static string selectIndex = FactionSiegeConfig.GIFT_SHOP;
    public static FactionSiegeStoreWindow instance = null;

    public MallItemCell clickMallItem;
    private Hashtable buyInfo;

    private FactionSiegeStoreMediator mediator = null;
    private DragList dragList = null;
    private ButtonList buttonList = null;

    private UISprite moneyBg1 = null;
    private UISprite moneyBg2 = null;
    private UISprite goldbg = null;
    private UISprite bindGoldbg = null;

    private UILabel goldText = null;
    private UILabel bindGoldText = null;
    private UILabel mallDescText = null;

    private Button chargeBtn = null;

    private Hashtable data = new Hashtable();

    public FactionSiegeStoreWindow()
    {
        // Only the first instance is kept; destroy clears it so that a later window can take its
        // place.
        if (instance == null) instance = this;
    }

    protected override void OnStart()
    {
        // InitUI runs before the mediator is registered, so notifications routed to this window
        // find dragList and the money labels already built.
        InitUI();
        mediator = new FactionSiegeStoreMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        z = -610;
    }

    protected void InitUI()
    {
        // The tab table FactionSiegeConfig.typeArr is rebuilt a few lines below, before
        // setShopType at the end of this method reads it.
        this.setSize(978, 510);
        this.gameObject.name = "factionsiegestore";

        //初始化商城分类页签
        FactionSiegeConfig.addTypeArr();

        goldbg = UICreate.createMoneyIcon(content, 3, 503, -491, -0.01f, 0);
        goldbg.depth = 2;
        bindGoldbg = UICreate.createMoneyIcon(content, 2, 676, -492, -0.01f, 0);
        bindGoldbg.depth = 2;

        goldText = UICreate.createLabel(content, "", 525, -494, 100, 30, 20);
        goldText.name = "goldText";
        goldText.pivot = UIWidget.Pivot.Left;

        bindGoldText = UICreate.createLabel(content, "", 698, -494, 100, 30, 20);
        bindGoldText.name = "bindGoldText";
        bindGoldText.pivot = UIWidget.Pivot.Left;

        chargeBtn = UICreate.createButton(content, "chargeBtn", 896, -492, 104, 52, 24);
        chargeBtn.setText(LanUtil.getValue("100905"));
        chargeBtn.onClick = onChargeClick;

        // The null checks keep a repeated InitUI call from creating a second pair of backgrounds
        // or a second tab list.
        if (moneyBg1 == null)
        {
            moneyBg1 = UICreate.createUISprite(this.gameObject, "defaultBaseboard14", 554, -542, null);
            moneyBg1.SetDimensions(150, 30);
            moneyBg1.depth = 1;
        }
        if (moneyBg2 == null)
        {
            moneyBg2 = UICreate.createUISprite(this.gameObject, "defaultBaseboard14", 729, -541, null);
            moneyBg2.SetDimensions(150, 30);
            moneyBg2.depth = 1;
        }

        if (buttonList == null)
        {
            GameObject go = new GameObject();
            buttonList = go.AddComponent<ButtonList>();
            go.name = "buttonList";
            go.layer = content.layer;
            go.transform.parent = content.transform;
            buttonList.setLocation(-133, -51, 0);
            buttonList.setType(3, selectIndex);
        }

        dragList = new DragList(content, new Vector4(442, -214, 954, 410), DragList.Horizontal, "dragList");
        dragList.setCell<FactionSiegeStoreListCell>(206, 310, 3, 1, 102, -112);
        dragList.setLocation(61, -35, -1);
        dragList.setBarLocation(785, -206, -1);
        dragList.isHorizontalPage = false;
        dragList.depth = getParentDepth() + 1;
        dragList.refresh();

        //初始化道具列表
        setShopType(selectIndex);
        // The list request for the current tab is sent just above. The money labels read
        // PlayerData immediately and do not wait for that reply.
        setMoney();
    }

    public void setListData(object obj)
    {
        // InitUI normally creates the tab list already. This fallback builds it if a list arrives
        // first, placed slightly lower (y -73 instead of -51).
        if (buttonList == null)
        {
            GameObject go = new GameObject();
            buttonList = go.AddComponent<ButtonList>();
            go.name = "buttonList";
            go.layer = content.layer;
            go.transform.parent = content.transform;
            buttonList.setLocation(-133, -73, 0);
            buttonList.setType(3, selectIndex);
        }

        // An empty list is set first, then the received one. The body should be a List<object>, as
        // the proxy's list reply is.
        dragList.setListData(new List<object>());
        dragList.setListData(obj as List<object>);
        buttonList.setType(3, selectIndex);
    }

    public void setSingleData(object obj)
    {
        Hashtable t = obj as Hashtable;
        // Only cells that already exist are searched, so a purchase reply for an item that has no
        // cell changes nothing.
        int dragListLen = dragList.getTileList.cellList.Count;
        ProtoShopItem proto = t["ProtoShopItem"] as ProtoShopItem;

        ShopItemVO newData = new ShopItemVO();
        newData.id = proto.item_id.ToString();
        newData.moneyType = proto.money_type;
        newData.price = proto.cur_money;
        newData.shopType = (int)t["type"];
        newData.itemType = proto.item_type;
        newData.counts = proto.total_amount;
        newData.bind = proto.bind_status;
        newData.index = proto.item_pos;
        newData.aifuben_price = proto.ai_script_score;
        newData.exploit = proto.exploit;
        newData.buyed_counts = proto.buyed_amount;
        // Materials are packed as [obj_id, obj_value] pairs, matching the proxy's list conversion.
        ArrayList needArr = new ArrayList();
        newData.materialArr = needArr;

        for (int j = 0; j < proto.need_item.Count; j++)
        {
            int obj_id = proto.need_item[j].obj_id;
            int obj_value = proto.need_item[j].obj_value;
            ArrayList ary = new ArrayList();
            ary.Add(obj_id);
            ary.Add(obj_value);
            needArr.Add(ary);
        }

        FactionSiegeStoreListCell item;
        // Every cell whose id matches is updated, so duplicate item ids all refresh. Ids are
        // compared as strings, e.g. item_id 123 matches a cell id "123".
        for (int i = 0; i < dragListLen; i++)
        {
            item = dragList.getTileList.cellList[i] as FactionSiegeStoreListCell;
            // A cell's id is set by its delayed setData, so a cell filled less than 0.1 s ago
            // still carries its previous id.
            if (item.itemcell.id == proto.item_id.ToString())
            {
                item.setMyData(newData);
            }
        }
    }

    private void onChargeClick(GameObject go)
    {
        AudioUtil.playClickBtnSound();
        // When charging is enabled, the pay window opens through a "menuOpen" notification;
        // otherwise only an alert text is shown.
        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new AssemblyCSharp.ModuleParam("PayWindow", 0, 0));
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105709"));//暂未开放
        }
    }

    //设置显示窗口的类型
    public void setShopType(string type)
    {
        // The key is stored statically so it survives this window. The value sent is the tab's
        // number from typeArr, e.g. "gold" sends 2. An unknown key sends null, because a Hashtable
        // returns null for a missing key.
        selectIndex = type;
        AssemblyCSharp.AppFacade.getInstance().SendNotification("sGetFactionSiegeStoreInfo", FactionSiegeConfig.typeArr[selectIndex]);
    }

    public void setMoney()
    {
        // Both labels read the player's balances directly and cache nothing, so each "UpdateMoney"
        // notification shows the current values.
        goldText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
        bindGoldText.text = PlayerData.getInstance().data.moneyData.bind_gold.ToString();
    }

    public void setCountDown(int time)
    {
        // A time of zero or less does nothing. A positive time shows the formatted text and runs
        // countDown after 1 s, then every second.
        if (time > 0) this.setText(TimeTransform.getInstance().transSeconds6(time));
        if (time > 0) this.InvokeRepeating("countDown", 1, 1);
    }

    private void countDown()
    {
        // The countdown reads and decrements the shared MallConfig.activity_time, not the value
        // passed to setCountDown. At 0 or below it stops the repeating calls.
        if (MallConfig.activity_time <= 0)
        {
            this.stopCountDown();
        }
        else
        {
            MallConfig.activity_time--;
        }
        this.setText(TimeTransform.getInstance().transSeconds6(MallConfig.activity_time));
    }

    private void stopCountDown()
    {
        // CancelInvoke with no name stops every pending Invoke and InvokeRepeating on this
        // component, not only countDown.
        this.CancelInvoke();
    }

    public void setText(String str)
    {
    }

    public void setClickMallItem(object obj)
    {
        clickMallItem = obj as MallItemCell;
    }

    public void setBuyInfo(object obj)
    {
        buyInfo = obj as Hashtable;
    }

    public void refreshLeftNum(object obj)
    {
        // Only a clicked item that has a limit (limit_type not 0) and whose id equals the bought
        // item_id is adjusted. buyInfo must hold boxed ints under "item_id" and "item_amount", set
        // earlier through setBuyInfo.
        if (clickMallItem == null || clickMallItem.getMallVO.limit_type == 0 || clickMallItem.getMallVO.id != (int)buyInfo["item_id"])
        {
            return;
        }
        else
        {
            // E.g. left_num 5 and item_amount 2 leave 3. clickMallItem is then cleared, so a
            // repeated call changes nothing.
            clickMallItem.getMallVO.left_num -= (int)buyInfo["item_amount"];
            clickMallItem.setData(clickMallItem.getMallVO, true);
            clickMallItem = null;
        }
    }

    public override void destroy()
    {

        // This runs before the isShow check, so the action window's player is shown again even
        // when this window is not showing.
        if (FactionSiegeActionWindow.Instance != null) FactionSiegeActionWindow.Instance.SetPlayerActive(true);

        if (!isShow) return;
        // The next opening starts on the gift shop tab.
        selectIndex = FactionSiegeConfig.GIFT_SHOP;
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mall", "uiatlas"));
        // The mediator is removed before base.destroy, so no notification reaches this window once
        // its UI is torn down.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        base.destroy();
        // Clearing the static lets the next constructed window become instance.
        instance = null;
    }

    /// <summary>
    /// Maps tab keys to the shop type numbers sent by setShopType: giftshop 1, gold 2, chatelain 3.
    /// </summary>
    public class FactionSiegeConfig
    {
        public static string GIFT_SHOP = "giftshop";
        public static string GOLD = "gold";
        public static string CHATELAIN = "chatelain";

        public static Hashtable typeArr;

        public FactionSiegeConfig() { 

        }

        public static void addTypeArr()
        {
            // A new Hashtable is created on each call, so InitUI can run every time the window
            // opens. Adding the same key twice to one Hashtable would throw ArgumentException.
            typeArr = new Hashtable();
            typeArr.Add(GIFT_SHOP, 1);
            typeArr.Add(GOLD, 2);
            typeArr.Add(CHATELAIN, 3);
        }
    }
}
