/*
 * Builds and tears down the points shop panel: a horizontally dragging list of ShopListItem cells
 * and a label showing the player's score. OnStart registers a PointsShopMediator for this window
 * before initUI runs, and initUI ends by sending sGetNpcShopInfo with the points shop id. After
 * that, list data and money refreshes reach the window only through that mediator, as calls to
 * setListData and setMoney. destroy releases the list, unregisters the mediator and asks the menu
 * system to close the pack view.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class PointsShopWindow : Window
{
    private PointsShopMediator mediator;
    //滚动条
    private DragList dragList;
    private PackViewWindow pack;
    private UISprite bgImage;
    private UISprite moneyIcon;
    private UILabel moneyLab;
    public PointsShopWindow()
    {
        
    }
    protected override void OnStart()
    {
        transform.localScale = Vector3.one;
        // Registered here so that list and money notifications reach this window; destroy removes
        // it by the same name.
        mediator = new PointsShopMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        initUI();
    }
    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        setLocation(-369, 215, -10);
    }
    private void resetPosition()
    {
        setLocation(-369, 250, -10);
    }
    
    protected void initUI()
    {
        setSize(420, 450);
        base.closeBtn.gameObject.SetActive(false);

        bgImage = UICreate.createUISprite(content, "ComboBox_defaultImage",  214, -368);
        bgImage.SetDimensions(385, 30);

        dragList = new DragList(base.gameObject, new Vector4(188, -190, 385, 380), DragList.Horizontal, "dragList");
        dragList.setLocation(30, -15, -1);
        dragList.setCell<ShopListItem>(125, 190, 2, 1,93,-62);
        dragList.setBarLocation(410, -200, -1);
        // One above the parent depth so the list draws over the window background.
        dragList.depth = getParentDepth() + 1;
        dragList.refresh();

        //物品数量图标
        moneyIcon = UICreate.createMoneyIcon(this.gameObject,3, 50, -420, -0.01f,0);
        moneyIcon.depth = 2;
        moneyIcon.spriteName = "money_4";
        moneyLab = UICreate.createBlackLabel(gameObject,"", 76, -420, 100, 30, 20);
        moneyLab.name = "moneyLab";
        moneyLab.pivot = UIWidget.Pivot.Left;
        moneyLab.depth = 2;
        // Shows the current score at once; setMoney rewrites this label from the same field
        // whenever UpdateMoney arrives.
        moneyLab.text = PlayerData.getInstance().data.moneyData.score.ToString();

        // ShopConfig.POINTS is a string parsed here; a non-numeric value throws FormatException.
        AppFacade.getInstance().SendNotification("sGetNpcShopInfo", int.Parse(ShopConfig.POINTS));
    }

    public void setListData(object obj)
    {
        // A body that is not a List<object> arrives as null through the as cast.
        dragList.setListData(obj as List<object>);
    }
    public void setMoney()
    {
        moneyLab.text = PlayerData.getInstance().data.moneyData.score.ToString();
    }
    public override void destroy()
    {
        PackUtil.isPackUse = false;
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        LoadManager.UnloadUnusedAssets();

        base.destroy();
        // Once the mediator is removed, notifications no longer call into this destroyed window.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView", -1, ModuleParam.ACTION_CLOSE, null));
        if (moneyIcon != null)
        {
            GameObject.Destroy(moneyIcon);
            moneyIcon = null;
        }
        if (moneyLab != null)
        {
            GameObject.Destroy(moneyLab);
            moneyLab = null;
        }
         
    }
}
