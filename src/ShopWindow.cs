/*
 * The NPC shop window: a drag list of ShopListItem cells, a tab button list, and the player's pack
 * container beside them. OnStart registers a ShopMediator and builds the UI. initUI picks the
 * starting tab, and setShopType sends the request notification for it. Replies come back through
 * the mediator into setListData, rBuyBackList and UpdateShopItem. The static currType, isZhenMo
 * and PackUtil.isPackUse carry state between openings, and destroy resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 商店
/// </summary>
public class ShopWindow : Window{
    /// <summary>
    /// 中介者
    /// </summary>
    private ShopMediator mediator;

    /// <summary>
    /// 滚轴
    /// </summary>
    private AssemblyCSharp.DragList dragList;

    /// <summary>
    /// 系统数据
    /// </summary>
    private Dictionary<string, object> objData;

    /// <summary>
    /// 类型标识
    /// </summary>
    public static string currType;

    /// <summary>
    /// 背包
    /// </summary>
    private PackViewWindow pack;

    /// <summary>
    /// 按钮组
    /// </summary>
    private ButtonList buttonList;

    /// <summary>
    /// 背景图
    /// </summary>
    private UISprite bgImage;

    /// <summary>
    /// 货币icon
    /// </summary>
    private UISprite moneyIcon;

    /// <summary>
    /// 货币
    /// </summary>
    private UILabel moneyLab;

    /// <summary>
    /// 提示文本
    /// </summary>
    private UILabel tipLabel;

    private PackListContainer listContainer;
    /// <summary>
    /// When set before the window opens, initUI starts on the POINTS tab. destroy clears it.
    /// </summary>
    public static bool isZhenMo = false;

    /// <summary>
    /// Passed to the pack container when it loads items. Types 13 and 14 also switch checkSaleState
    /// to its non-sale mode.
    /// </summary>
    private int windowType = 5;//窗口类型  

    /// <summary>
    /// Copied into the pack container once in initUI; later changes are not applied.
    /// </summary>
    public float StartPositionX = -0.44f;
    public float EndPositionX = 1.5f;

    #region 重写继承

    protected override void OnStart(){
        this.transform.localScale = Vector3.one;
        // The mediator is registered before initUI, so it is in place when replies arrive for the
        // request that setShopType sends.
        mediator = new ShopMediator(this);
        AssemblyCSharp.AppFacade.getInstance().RegisterMediator(mediator);
        this.initUI();

        // Turns the magic tower panel's effect off while the shop is open; destroy turns it back
        // on.
        if (MagicTowerWindow.Instance != null)
        {
            MagicTowerWindow.Instance.magicLeftPanel.SetEffect(false);
        }
    }

    public override void destroy(){
        ShopWindow.isZhenMo = false;

        if (MagicTowerWindow.Instance != null)
        {
            MagicTowerWindow.Instance.magicLeftPanel.SetEffect(true);
        }

        // Resetting the statics makes the next opening start on DRUG, unless isZhenMo or
        // PackUtil.isPackUse is set again first.
        ShopWindow.currType = ShopConfig.DRUG;
        PackUtil.isPackUse = false;
        if (dragList != null) {
            dragList.dispose();
            dragList = null;
        }        

        if (listContainer != null) {
            this.listContainer.dispose();
            this.listContainer = null;
        }
        if (this.moneyIcon != null) {
            UnityEngine.Object.Destroy(this.moneyIcon);
            this.moneyIcon = null;
        }
        if (this.moneyLab != null) {
            UnityEngine.Object.Destroy(this.moneyLab);
            this.moneyLab = null;
        }

        AssemblyCSharp.LoadManager.UnloadUnusedAssets();
        base.destroy();

        // The mediator is removed last, after the widgets it calls into have been disposed.
        AssemblyCSharp.AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
    }
    #endregion
    /// <summary>
    /// initUI
    /// </summary>
    protected void initUI(){
        setSize(978, 510);

        gameObject.name = "shop";

        // Everything below is built only when the shop config loads. With no config, the window
        // keeps no list, buttons, labels or pack container.
        if (ShopConfig.getConfig() == null) {

        } else {
            objData = ShopConfig.getConfig();
            dragList = new AssemblyCSharp.DragList(gameObject, new Vector4(198, -243, 476, 470), AssemblyCSharp.DragList.Horizontal, "dragList");
            dragList.setLocation(70, -88, -1);
            dragList.setCell<ShopListItem>(148, 236, 2, 1, 84, -68);
            dragList.setBarVisible(false);
            dragList.depth = this.getParentDepth() + 1;


            GameObject go = new GameObject();
            this.buttonList = go.AddComponent<ButtonList>();
            go.layer = this.content.layer;
            go.transform.parent = this.content.transform;

            this.buttonList.setLocation(-132, -75, 0);
          
            // Starting tab: isZhenMo wins, then DRUG when the pack did not open the shop,
            // otherwise the tab stored in PackUtil.shopIndex.
            if (isZhenMo)
                ShopWindow.currType = ShopConfig.POINTS;
            else if (!PackUtil.isPackUse)
            {
                ShopWindow.currType = ShopConfig.DRUG;
            }
            else
                ShopWindow.currType = PackUtil.shopIndex;

            buttonList.setType(8, ShopWindow.currType);

            // This runs before moneyLab and tipLabel exist, so its setAIFubenScore call returns
            // early. That is why setAIFubenScore is called again at the end of initUI.
            this.setShopType(ShopWindow.currType);

            this.moneyIcon = UICreate.createMoneyIcon(base.gameObject, 3, 50, -420, -0.01f);
            this.moneyIcon.depth = 2;
            this.moneyIcon.SetDimensions(24, 24);
            this.moneyIcon.gameObject.SetActive(false);

            this.moneyLab = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
            this.moneyLab.name = "moneyLab";
            this.moneyLab.pivot = UIWidget.Pivot.Right;
            this.moneyLab.depth = 2;
            this.moneyLab.transform.localPosition = new Vector3(480, -550);
            this.moneyLab.gameObject.SetActive(false);

            // 提示 
            this.tipLabel = UICreate.createLabel(base.gameObject, LanUtil.getValue("106708"), 0, 0, 100, 30, 20);
            this.tipLabel.name = "tipLabel";
            this.tipLabel.pivot = UIWidget.Pivot.Center;
            this.tipLabel.depth = 2;
            this.tipLabel.effectStyle = UILabel.Effect.None;
            this.tipLabel.gameObject.AddComponent<HreflLabel>();
            this.tipLabel.gameObject.SetActive(false);
            this.tipLabel.transform.localPosition = new Vector3(155, -550);

            GameObject listGameObject = new GameObject();
            listContainer = listGameObject.AddComponent<PackListContainer>();
            listGameObject.name = "listContainer";
            listGameObject.layer = this.content.layer;
            listGameObject.transform.parent = this.content.transform;
            this.listContainer.gameObject.transform.localPosition = new Vector3(560, -82, 0);

            this.listContainer.StartPositionX = this.StartPositionX;
            this.listContainer.EndPositionX = this.EndPositionX;
            this.listContainer.setDepth(this.getParentDepth() + 1);

            this.checkSaleState();
            // Unity's Invoke finds the method by name after 0.1 seconds, so renaming rPackSort
            // would stop the pack from filling.
            Invoke("rPackSort", 0.1f);
            this.setAIFubenScore((ShopWindow.currType == ShopConfig.EXPLOIT) || (ShopWindow.currType == ShopConfig.REPUTATION) || (ShopWindow.currType == ShopConfig.POINTS));

        }
    }


    private void checkSaleState() {
        if (this.listContainer == null)
            return;

        // While an auction or mail window is open, or the window type is 13 or 14, the pack uses
        // setIsAllSale(false, true); otherwise it uses (true, false).
        if (AuctionWindow.instance != null||this.windowType == 13||this.windowType==14 ||WriteMailPane.instance!=null)
        {
            this.listContainer.setIsAllSale(false, true);
        }else{
            this.listContainer.setIsAllSale(true, false);
        }
    }

    /// <summary>
    /// 更新物品
    /// </summary>
    public void updateItems(UpdateVO vo) {
        this.listContainer.updateItems(vo);
    }

    public void rGetPackInfo() {
        this.listContainer.setPackItemsData(this.windowType);
    }

    public void rPackSort() {
        if (this.listContainer != null) {
            this.listContainer.setPackItemsData(this.windowType);
        }
    }

    public void setListData(object obj) {
        // The list is cleared with an empty list before the new data is set.
        dragList.setListData(new List<object>());
        dragList.setListData(obj as List<object>);
        buttonList.setType(8, currType);
    }

    public void rBuyBackList(object obj) {
        setListData(obj);
        // The tab is switched only after the data is set, then the buttons are refreshed and the
        // selection is applied.
        currType = ShopConfig.BUYBACK;
		buttonList.setType(8, currType);
		buttonList.setSelected();
    }

    public void setMoney() {
        // Resets the label style, then appends the balance for the current tab. Any tab other than
        // exploit or reputation shows the score.
        FontConfig.changeNumLabel(this.moneyLab, "");
        if (currType == ShopConfig.EXPLOIT) {
            this.moneyLab.text += LanUtil.getValue(106707) + AssemblyCSharp.PlayerData.getInstance().data.moneyData.exploit;
        } else if (currType == ShopConfig.REPUTATION) {
            this.moneyLab.text += LanUtil.getValue(110369) + AssemblyCSharp.PlayerData.getInstance().data.moneyData.reputation;
        } else {
            this.moneyLab.text += "积分：" + AssemblyCSharp.PlayerData.getInstance().data.moneyData.score;
        }

        this.listContainer.updateMoney();
    }

    /// <summary>
    /// 设置爱副本积分
    /// </summary>
    private void setAIFubenScore(bool showFlag) {
        if (this.tipLabel == null || this.moneyLab == null) {
            return;
        }

        // The flag is true for the exploit, reputation and points tabs. The tip label and balance
        // label are shown only then.
        if (showFlag) {
            FontConfig.changeNumLabel(this.moneyLab, "");
            if (currType == ShopConfig.REPUTATION) {
                this.moneyLab.text += LanUtil.getValue(110369) + AssemblyCSharp.PlayerData.getInstance().data.moneyData.reputation;
            } else if (currType == ShopConfig.POINTS) {
                this.moneyLab.text += "积分：" + AssemblyCSharp.PlayerData.getInstance().data.moneyData.score;
            } else { 
                this.moneyLab.text += LanUtil.getValue(106707) + AssemblyCSharp.PlayerData.getInstance().data.moneyData.exploit;
            }
        }

        // The tip text follows the tab; every other tab, including POINTS, gets the 106711 text.
        if (currType == ShopConfig.EXPLOIT) {
            this.tipLabel.text = LanUtil.getValue("106708");
            this.tipLabel.transform.localPosition = new Vector3(155, -550);
        } else if (currType == ShopConfig.REPUTATION) {
            this.tipLabel.text = LanUtil.getValue("106710");
            this.tipLabel.transform.localPosition = new Vector3(155, -550);
        }else{
            this.tipLabel.text = LanUtil.getValue("106711");
            this.tipLabel.transform.localPosition = new Vector3(155, -550);    
        }

        this.tipLabel.gameObject.SetActive(showFlag);
        this.moneyLab.gameObject.SetActive(showFlag);
    }

    /// <summary>
    /// 设置商店类型
    /// </summary>
    public void setShopType(string type) {
        currType = type;
        if (currType == ShopConfig.BUYBACK) {
            AssemblyCSharp.AppFacade.getInstance().SendNotification("sBuybackList");
        } else {
            // The tab string is converted to the shop type id, so it must be numeric or Convert
            // throws FormatException.
            AssemblyCSharp.AppFacade.getInstance().SendNotification("sGetNpcShopInfo", System.Convert.ToInt32(type));
        }
        this.setAIFubenScore((ShopWindow.currType == ShopConfig.EXPLOIT) || (ShopWindow.currType == ShopConfig.REPUTATION) || (ShopWindow.currType == ShopConfig.POINTS));
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void updateSale(int s) {
        this.listContainer.updateSale(s);
    }

    /// <summary>
    /// listItem初始化完成
    /// </summary>
    public void listItemInitOver() {
        this.listContainer.listItemInitOver();
    }

    /// <summary>
    /// Changing the type re-applies the sale mode and reloads the pack items for the new type.
    /// </summary>
    public void setWindowType(int type) {
        this.windowType = type;
        this.checkSaleState();
        this.rPackSort();
    }

    internal void UpdateShopItem(object body) {
        Hashtable hash = body as Hashtable;
        // Only a reply for the tab on screen refreshes the cells.
        if (hash["type"].ToString() == currType) {
            if (dragList == null) return;
            for (int i = 0; i < dragList.getTileList.cellList.Count; i++) {
                ShopListItem s = dragList.getTileList.cellList[i] as ShopListItem;
                // Resetting the count to 1 lets setData work out the affordable count again from
                // the balances after the purchase.
                s.itemData.counts = 1;
                s.setValue(s.itemData);
            }
        }
    }
}
