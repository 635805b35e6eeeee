/*
 * Shows the treasure hunt shop as a DragList of HunterShopItem cells, with the player's treasure
 * score below. OnStart registers the mediator, then InitUI builds the list, fills the score from
 * cached player data and sends sGetHunterShop. SetData turns the rGetHunterShop reply into
 * ShopItemVO cells.
 */
using UnityEngine;
using System;
using System.Collections;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class HunterShopWindow : Window {

    private HunterShopMediator mediator;

    private UILabel lblScore;

    private DragList dragList;

    protected override void OnStart() {
        base.OnStart();
        setSize(978, 510);
        mediator = new HunterShopMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        InitUI();
    }

    void InitUI() {
        dragList = new DragList(content, new Vector4(442, -219, 954, 400), DragList.Horizontal, "dragList");
        dragList.setCell<HunterShopItem>(206, 310, 3, 1, 102, -112);
        dragList.setLocation(55, -35);
        dragList.setBarLocation(785, -206);
        dragList.isHorizontalPage = false;
        dragList.depth = getParentDepth() + 1;
        dragList.refresh();
        lblScore = UICreate.createLabel(gameObject, "", 42, -552, 100, 30, 20);
        SetMoney();
        AppFacade.getInstance().SendNotification("sGetHunterShop");
    }

    public void SetMoney() {
        // The bracketed hex prefix is an NGUI colour tag that applies to the label text after it.
        lblScore.text = "[563311]宝藏点数：" + PlayerData.getInstance().data.moneyData.treasureScore;
    }

    public void SetData(object obj) {
        Proto51403002 data = obj as Proto51403002;
        List<object> dataList = new List<object>();
        // Each server item maps one to one onto a cell. Its price goes into treasureScore, which
        // HunterShopItem shows for TREASURE_HUNTER entries.
        for(int i = 0; i < data.shop_items.Count; i++) {
            ShopItemVO shopItemVO = new ShopItemVO();
            shopItemVO.id = data.shop_items[i].item_id.ToString();
            shopItemVO.treasureScore = data.shop_items[i].price;
            shopItemVO.maxBuyCount = data.shop_items[i].amount;
            shopItemVO.bind = data.shop_items[i].bind;
            shopItemVO.buyed_counts = data.shop_items[i].buy_record;
            shopItemVO.shopType = Convert.ToInt32(ShopConfig.TREASURE_HUNTER);
            shopItemVO.materialArr = new System.Collections.ArrayList();
            dataList.Add(shopItemVO);
        }
        dragList.setListData(dataList);
    }

    public override void destroy() {
        // The mediator is unregistered by name so it stops receiving notifications once the window
        // is gone.
        base.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
    }
}
