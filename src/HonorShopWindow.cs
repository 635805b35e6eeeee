/*
 * Shows the honor shop grid and the player's honor points. The item list arrives ready-made
 * through the mediator's rBuybackOtherList and goes straight into the DragList. The window itself
 * only sends sGetNpcShopInfo with the HONOR shop id and reads the honor value from cached player
 * data.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class HonorShopWindow : Window {

    private HonorShopMediator mediator;

    private UILabel lblScore;

    private DragList dragList;

    protected override void OnStart() {
        setSize(978, 510);
        mediator = new HonorShopMediator(this);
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
        lblScore = UICreate.createNormalLabel(gameObject, "", 39, -543, 300, 30, 20);
        lblScore.color = Color.black;

        SetMoney();
        // ShopConfig.HONOR is a string, so it is parsed to int for the request body.
        AppFacade.getInstance().SendNotification("sGetNpcShopInfo", int.Parse(ShopConfig.HONOR));
    }

    /// <summary>
    /// Besides updating the label, this sends the shop request, so every UpdateMoney also reloads
    /// the list.
    /// </summary>
    public void SetMoney() {
        AppFacade.getInstance().SendNotification("sGetNpcShopInfo", int.Parse(ShopConfig.HONOR));
        lblScore.text = "荣誉点数：" + PlayerData.getInstance().data.moneyData.honor;
    }

    public void SetData(List<object> list) {
        dragList.setListData(list);
    }

    public override void destroy() {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
    }
}
