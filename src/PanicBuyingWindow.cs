/*
 * Shows a timed panic-buying shop: a vertical drag list of offers, the remaining activity time,
 * the player's gold and a recharge button. OnStart registers a PanicBuyingMediator and builds the
 * UI; the last steps of the build request data with "sPanicInfo" and start a once-a-second
 * refresh. The mediator hands each reply to setData, which fills the list once and afterwards
 * updates the cells in place. Between replies, refresh counts leftTime down locally. Closing calls
 * destroy, which removes the mediator by the name it was registered under.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class PanicBuyingWindow : Window
{
    private Button rechargeButton;//充值
    PanicBuyingMediator mediator;
    private UILabel lblLeft;
    private UILabel lblScore;
    private DragList draglist;
    private List<GameObject> pageList; //页码
    private int pageCount;				//总页数
    private int pageIndex;				//当前页数	

    /// <summary>
    /// Reset from each reply and decremented by refresh; once it drops below zero the labels stop
    /// updating.
    /// </summary>
    private int leftTime = 0; // 剩余秒数
    /// <summary>
    /// Gold amount last drawn. Because it starts at 0, the first refresh with non-zero gold redraws
    /// the label.
    /// </summary>
    private int lastMoney = 0;

    protected override void OnStart()
    {
        base.bg.spriteName = "defaultBaseboard2";
        setSize(1000, 570);
        // This name must match the one destroy removes, or the mediator stays registered after the
        // window closes.
        mediator = new PanicBuyingMediator("PanicBuyingMediator", this);
        AppFacade.getInstance().RegisterMediator(mediator);
        initUI();
    }

    void initUI()
    {
        base.closeBtn.gameObject.SetActive(false);
        CustomInlayButton closeButton = UICreate.createCustomInlayButton(content, "closeButton", "closeButton", "close_press", "", 985, 37, OnCloseClick);
        closeButton.setDepth(10);

        //title
        UISprite uiTitle = UICreate.createUISprite(content, "title", 500, 55);
        uiTitle.depth = 1;

        UILabel titleName = UICreate.createYellowLabel(uiTitle.gameObject, "开服贺礼", -48, -2, 100, 30, 20);
        titleName.depth = 2;
        titleName.fontSize = 24;

        UISprite uiDecorate = UICreate.createUISprite(content, "decorate", 74, -62);
        uiDecorate.depth = 2;
        //背景   
        UISprite uiWinBg = UICreate.createUISprite(content, "defaultBaseboard10", 500, -240);
        uiWinBg.SetDimensions(960, 520);


        UISprite uiBg = UICreate.createUISprite(content, "bottomplate", 500, -216);
        uiBg.SetDimensions(946, 400);
        uiBg.depth = 1;

        lblLeft = UICreate.createBlackLabel(content, "", 42, 1, 200, 50, 20);
        lblLeft.color = new Color(0.49019608f,0,0);
        //拥有
        lblScore = UICreate.createBlackLabel(content, "", 723, 1, 200, 50, 20);
        lblScore.color = new Color(0.47058824f,0.16862746f,0.1254902f);
        lblScore.fontSize = 24;
        lblScore.pivot = UIWidget.Pivot.Right;
        lblScore.gameObject.transform.localPosition = new Vector2(910, 0);

        UISprite mallSprite = UICreate.createUISprite(content, "money_3", 932, 2);

        //仙石商城
        UILabel lblTitle = UICreate.createBlackLabel(content, LanUtil.getValue("101921"), 42, -474, 200, 50, 20);
        lblTitle.color = new Color(0.47058824f, 0.16862746f, 0.1254902f);
        //充值
        rechargeButton = UICreate.createButton(content, LanUtil.getValue(110360), 500, -460, 130, 60, 24);
        rechargeButton.styleName = "Button4";
        rechargeButton.onClick = OnRechargeButtonClick;
        rechargeButton.makeTitle();
        rechargeButton.name = "RechargeButton";
        rechargeButton.setDepth(NGUITools.CalculateNextDepth(gameObject));
        
        pageList = new List<GameObject>();
        draglist = new DragList(content,
                   new Vector4(300, 0, 900, 370), DragList.Vertical, "dragList");
        draglist.setCell<PanicBuyingCell>(356, 306, 1, 1, 0, 0);
        draglist.setLocation(196, -210);
        draglist.setBarVisible(false);	
        // When a drag ends, DragFinish turns the swipe into a page change.
        draglist.uiDPanel.onDragFinished = DragFinish;		
        draglist.depth = PopupUtil.getNewDepth();
        // The request goes out only after draglist exists, because setData reads and fills it when
        // the reply arrives.
        AppFacade.getInstance().SendNotification("sPanicInfo");
        // refresh first runs after one second and then every second.
        InvokeRepeating("refresh", 1, 1);
    }

    /// <summary>
    /// 数据
    /// </summary>
    public void setData(Proto50101301 msg) {
        leftTime = msg.left_activity_tick;
        lblScore.text = LanUtil.getValue("101922") + PlayerData.getInstance().data.moneyData.gold;
        // An empty tile list means this is the first reply: the offers are copied into an object
        // list for setListData, and the pages are counted.
        if (draglist.getTileList.items.Count == 0)
        {
            List<object> arr = new List<object>();
            for (int i = 0; i < msg.shop_list.Count; i++)
                arr.Add(msg.shop_list[i]);
            draglist.setListData(arr);
            // Ceiling division into pages of three: 7 offers give (7+2)/3 = 3 pages, and 6 give 2.
            pageCount = (msg.shop_list.Count+2) / 3;
            ResetPagePrb();
        }
        else
        {
            // Later replies write entry i into cell i, so the list is not rebuilt.
            for(int i=0;i<msg.shop_list.Count;i++)
                draglist.getTileList.cellList[i].setValue(msg.shop_list[i]);
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    void refresh() {
        // The count is decremented before the check. Once it passes zero, nothing on screen
        // changes, the gold label included.
        leftTime--;
        if (leftTime < 0)
            return;
        if (lastMoney != PlayerData.getInstance().data.moneyData.gold)
        {
            lastMoney = PlayerData.getInstance().data.moneyData.gold;
            lblScore.text = LanUtil.getValue("101922") + lastMoney;
            draglist.uiDPanel.restrictWithinPanel = false;
        }
        // The time label shows the count after this tick's decrement.
        lblLeft.text = LanUtil.getValue("101924") + TimeTransform.getInstance().transSeconds1(leftTime, true);
    }

    #region 拖动

    void DragFinish()
    {		
        // A swipe shorter than 25 units horizontally, or no current touch, leaves the page as it
        // is.
        if (UICamera.currentTouch != null && (UICamera.currentTouch.totalDelta.x >= 25f || UICamera.currentTouch.totalDelta.x <= -25f))
        {
            // Swiping right (positive x) goes back a page and swiping left goes forward: a delta
            // of -40 gives Sign -1, so pageIndex grows by 1.
            pageIndex -= (int)Mathf.Sign(UICamera.currentTouch.totalDelta.x);
            SetPage(pageIndex);
        }
        ResetPagePrb();
    }

    void CreatePage()
    {
        GameObject pages = UICreate.createGameObject(content, 496, -400);
        pages.name = "pages";
        UIGrid uiGrid = pages.AddComponent<UIGrid>();
        uiGrid.cellWidth = 30;
        uiGrid.cellHeight = 30;
        uiGrid.pivot = UIWidget.Pivot.Center;
        string cellName = "itemPage";
        GameObject item;
        for (int i=0;i<pageCount;i++)
        {
            item = PrefabsUtil.getMailPagePrefab();
            item.transform.parent = pages.transform;
            item.transform.localPosition = new Vector3((215 + (pageList.Count + 1) * 35), -435, 0);
            item.transform.localScale = Vector3.one;
            item.name = LanUtil.StringProfile(cellName, i.ToString());
            pageList.Add(item);
        }
    }

    public void SetPage(int index, bool setPagePrb = false)
    {
        // The index is clamped to 0..pageCount-1 before scrolling, at 910 units per page: with 3
        // pages, 5 becomes 2 and the panel springs to x = -1820.
        if (!(index > 0))
            index = 0;
        if (!(index < pageCount - 1))
            index = pageCount - 1;
        SpringPanel.Begin(draglist.uiPanel.gameObject, new Vector3(-index * 910, 0, 0), 10);
        pageIndex = index;
        if (setPagePrb)
            ResetPagePrb();
    }
    void ResetPagePrb()
    {
    }

    #endregion

    public void OnRechargeButtonClick(GameObject sender)
    {
        AudioUtil.playClickBtnSound();
        // The pay window opens only while charging is enabled; otherwise only an alert is shown.
        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
            AppFacade.getInstance().SendNotification("DRLCloseWindow");
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105709"));
        }
    }

    public override void destroy()
    {
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("panicBuying", "uiatlas"));
        // Removing the mediator stops later "rPanicInfo" notifications from calling setData on a
        // destroyed window.
        AppFacade.getInstance().RemoveMediator("PanicBuyingMediator");
        base.destroy();
    }

    void OnCloseClick(GameObject go)
    {
        destroy();
    }

}
