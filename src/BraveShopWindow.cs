/*
 * Shows the brave shop as a grid of HunterShopItem cells, with the player's brave value below it.
 * OnStart registers the mediator before InitUI sends sOpenBraveShop, so the rBraveShop reply can
 * reach SetData. SetData rebuilds the cell list and stores the brave amount. Closing the window
 * sends sOpenTreasureHunt, and destroy then unregisters the mediator by name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class BraveShopWindow : Window {

    private BraveShopMediator mediator;

    private UILabel lblScore;

    private DragList dragList;

    protected override void OnStart() {
        base.OnStart();
        setSize(978, 510);
        mediator = new BraveShopMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        InitUI();
    }

    void InitUI() {
        dragList = new DragList(content, new Vector4(442, -231, 954, 430), DragList.Horizontal, "dragList");
        dragList.setCell<HunterShopItem>(206, 310, 3, 1, 102, -112);
        dragList.setLocation(55, -35);
        dragList.setBarLocation(785, -206);
        dragList.isHorizontalPage = false;
        dragList.depth = getParentDepth() + 1;
        dragList.refresh();
        lblScore = UICreate.createNormalLabel(gameObject, "", 39, -543, 300, 30, 20);
        lblScore.color = Color.black;

        // This is sent last, after dragList and lblScore exist, because the reply's SetData writes
        // to both.
        AppFacade.getInstance().SendNotification("sOpenBraveShop");
    }

    public void SetMoney() {
    }

    public void SetData(object obj) {
        Proto51403508 data = obj as Proto51403508;
        List<object> dataList = new List<object>();
        bool isBuyBack = false;
        for(int i = 0, t = data.shop_items.Count; i < t; i++) {
            ProtoHunterShopItem item = data.shop_items[i];
            ShopItemVO shopItemVO = new ShopItemVO();
            // Every entry is tagged BRAVE, which makes HunterShopItem show the brave price and
            // pick the brave cell type.
            shopItemVO.shopType = Convert.ToInt32(ShopConfig.BRAVE);
            isBuyBack = (shopItemVO.shopType.ToString() == ShopConfig.BUYBACK);
            shopItemVO.id = item.item_id.ToString();
            shopItemVO.buyed_counts = item.buy_record;
            shopItemVO.maxBuyCount = item.amount;
            shopItemVO.brave = item.price;
            shopItemVO.counts = 1;
            shopItemVO.bind = item.bind;
            shopItemVO.materialArr = new System.Collections.ArrayList();
            dataList.Add(shopItemVO);
        }
        dragList.setListData(dataList);

        // The reply's brave total also overwrites the cached player money, so later reads of
        // moneyData.brave get the server value.
        PlayerData.getInstance().data.moneyData.brave = data.brave;
        lblScore.text = "勇气值：" + data.brave;
    }

    public override void onClose(GameObject gameobject) {
        // The treasure hunt view is requested before this window tears itself down.
        AppFacade.getInstance().SendNotification("sOpenTreasureHunt");
        destroy();
    }

    public override void destroy() {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
    }
}
