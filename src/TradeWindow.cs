/*
 * The trade screen. Two ten-cell grids show the other trader's offer and the player's own offer,
 * next to a pack list container. OnStart snapshots the pack into TradeUtil.packClone, marks the
 * trade active, builds the UI and registers TradeMediator, which then drives the view through the
 * internal methods. The lock and trade buttons send notifications. Replies come back through the
 * mediator to fill the grids, enable the trade button or show the lock frames. destroy sends
 * sCancelTrade and unregisters the mediator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class TradeWindow : Window
{
    /// <summary>
    /// Passed as the first argument of every setPackItemsData call.
    /// </summary>
    private int PACK = 29;
    private UISprite leftBg;
    private UISprite nameBg1;
    private UISprite nameBg2;
    private UILabel lblName1;
    private UILabel lblName2;
    private UILabel lblTips;
    private Button btnLock;
    private Button btnTrade;
    private UISprite lockFrame;
    private UISprite lockFrame1;
    private List<PackImage> oppositeTradeItemList = new List<PackImage>();
    private List<PackImage> myTradeItemList = new List<PackImage>();
    private PackListContainer packContainer;

    protected override void OnStart()
    {
        TradeUtil.packClone = PackListUtil.getInstance().getDataProvides(0);
        TradeUtil.inTrade = true;
        initUI();
        // The mediator is registered after initUI, so its notifications only reach a view whose
        // controls already exist. isLock is then reset for this session.
        AppFacade.getInstance().RegisterMediator(new TradeMediator(this));
        TradeUtil.isLock = false;
    }

    private void initUI()
    {
        setSize(978, 510);

        leftBg = UICreate.createUISprite(content, "defaultBaseboard1", 263, -255);
        leftBg.SetDimensions(460, 430);

        nameBg1 = UICreate.createUISprite(content, "titleBg1", 268, -62);
        nameBg1.SetDimensions(216, 28);
        nameBg1.depth = 1;

        lblName1 = UICreate.createLabel(nameBg1.gameObject, string.Format(LanUtil.getValue(110100), TradeUtil.traderName), 0, 0, 100, 30, 20);
        lblName1.pivot = UIWidget.Pivot.Center;
        lblName1.transform.localPosition = Vector3.zero;
        lblName1.name = "lblName1";
        lblName1.effectStyle = UILabel.Effect.None;
        lblName1.depth = 2;

        nameBg2 = UICreate.createUISprite(content, "titleBg1", 268, -270);
        nameBg2.SetDimensions(216, 28);
        nameBg2.depth = 1;

        lblName2 = UICreate.createLabel(nameBg2.gameObject, LanUtil.getValue(110101), 0, 0, 100, 30, 20);
        lblName2.pivot = UIWidget.Pivot.Center;
        lblName2.transform.localPosition = Vector3.zero;
        lblName2.name = "lblName2";
        lblName2.effectStyle = UILabel.Effect.None;
        lblName2.depth = 2;

        GameObject inviteeItemsBox = UICreate.createGameObject(content, 85, -120, 0);
        inviteeItemsBox.name = "inviteeItems";
        for (int i = 0; i < 10; i++)
        {
            // Cells are laid out in two rows of five, 90 apart. For example, cell 7 goes to x 180,
            // y -90: the third cell of the second row.
            PackImage packImage = UICreate.create<PackImage>(inviteeItemsBox, (i % 5) * 90, (i / 5) * -90);
            packImage.name = "cell" + i;
            packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            packImage.setPackImageDepth(1);
            packImage.cellType = CellType.Cell_Prop;
            oppositeTradeItemList.Add(packImage);
        }

        GameObject tradeItemsBox = UICreate.createGameObject(content, 85, -331, 0);
        tradeItemsBox.name = "gridGroup2";
        for (int i = 0; i < 10; i++)
        {
            PackImage packImage = UICreate.create<PackImage>(tradeItemsBox, (i % 5) * 90, (i / 5) * -90);
            packImage.name = "cell" + i;
            packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            packImage.setPackImageDepth(1);
            packImage.cellType = 30;
            myTradeItemList.Add(packImage);
        }

        lblTips = UICreate.createLabel(content, LanUtil.getValue(110102), 38, -503, 100, 30, 20);
        lblTips.overflowMethod = UILabel.Overflow.ClampContent;
        lblTips.SetDimensions(202, 48);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.name = "lblTips";
        lblTips.spacingY = 3;

        btnLock = UICreate.createButton(content, LanUtil.getValue(110103), 311, -502, 125, 60, 24);
        btnLock.setSize(106, 52);
		btnLock.onClick = delegate(GameObject go)
		{
            AppFacade.getInstance().SendNotification("sLockTrade");
		};

        btnTrade = UICreate.createButton(content, LanUtil.getValue(110104), 440, -502, 125, 60, 24);
        btnTrade.setSize(106, 52);
        // Starts disabled and only ativateTradeButton turns it on. Clicking turns it off again, so
        // sApplyTrade is sent once per activation.
        btnTrade.enable = false;
		btnTrade.onClick = delegate(GameObject go)
		{
            AppFacade.getInstance().SendNotification("sApplyTrade");
            btnTrade.enable = false;
		};

        GameObject packTemp = new GameObject();
        packContainer = packTemp.AddComponent<PackListContainer>();
        packTemp.name = "packContainer";
        packTemp.layer = content.layer;
        packTemp.transform.parent = content.transform;
        // The pack container sits to the right of the trade grids, and its depth is set relative
        // to the parent's depth.
        packContainer.transform.localPosition = new Vector3(178 + 374, -95, 0);
        packContainer.StartPositionX = -15;
        packContainer.EndPositionX = 1.3f;
        packContainer.setDepth(getParentDepth() + 2);
        packContainer.setPackItemsData(PACK, 0, 0);
        packContainer.setIsAllSale(false, false);
        packContainer.setPackBg(new Vector4(180, -150, 460, 404));
        packContainer.setName();

        // lockFrame covers the other trader's grid and lockFrame1 covers the player's own. Both
        // stay hidden until oppositeLock or lockTrade shows them.
        lockFrame = UICreate.createUISprite(content, "cellSelect", 265, -169);
		lockFrame.SetDimensions(454, 184);
		lockFrame.depth = 5;
		lockFrame.gameObject.SetActive(false);
		
		lockFrame1 = UICreate.createUISprite(content, "cellSelect", 265, -379);
		lockFrame1.SetDimensions(454, 184);
		lockFrame1.depth = 5;
		lockFrame1.gameObject.SetActive(false);
    }

    public override void destroy()
    {
        // Closing the window sends sCancelTrade and clears inTrade, whichever path triggered the
        // destroy.
        AppFacade.getInstance().SendNotification("sCancelTrade");
        AppFacade.getInstance().RemoveMediator("TradeMediator");
        TradeUtil.inTrade = false;
        if(packContainer != null)
        {
            packContainer.dispose();
            packContainer = null;
        }
        base.destroy();
    }

    internal void PackInitFinsh()
    {
        packContainer.listItemInitOver();
    }

    internal void sortPack()
    {
        // The snapshot is refreshed only while the first own cell is empty, meaning nothing is
        // offered. Otherwise packClone holds counts reduced by tradeOperate, which a fresh copy
        // would overwrite. The current page is kept.
        if (myTradeItemList[0].Value == null) TradeUtil.packClone = PackListUtil.getInstance().getDataProvides(0);
        packContainer.setPackItemsData(PACK, packContainer.currPage, 0);
    }

    internal void updateItems(UpdateVO vo)
    {
        packContainer.updateItems(vo);
    }

    /// <summary>
    /// list is the whole current offer for one side, and all ten cells are rewritten from it. For
    /// example, three items fill cells 0 to 2 and clear cells 3 to 9.
    /// </summary>
    internal void tradeOperate(List<ToolVO> list, bool isMyOperation)
    {
        // setTrade gets true only when the player's own offer is empty.
        if(isMyOperation)
            packContainer.setTrade((list.Count==0));

        //显示物品
        for (int i = 0; i < 10; i++)
        {
            if (isMyOperation)
            {
                if (i < list.Count)
                    myTradeItemList[i].Value = list[i];
                else
                    myTradeItemList[i].Value = null;
            }
            else
            {
                if (i < list.Count)
                    oppositeTradeItemList[i].Value = list[i];
                else
                    oppositeTradeItemList[i].Value = null;
            }
        }

        //处理克隆背包列表
        if (isMyOperation)
        {
            // The clone is rebuilt from the pack before subtracting, so repeated updates do not
            // subtract the same offer twice. Example: pack slot 5 holds 8 and the offer takes 3
            // from it, so the clone shows 5. Offering all 8 leaves 0, and the slot becomes null.
            TradeUtil.packClone = PackListUtil.getInstance().getDataProvides(0);
            for (int i = 0; i < list.Count; i++)
            {
                ToolVO vo = TradeUtil.packClone[list[i].index] as ToolVO;
                vo.counts -= list[i].counts;
                if(vo.counts == 0)
                    TradeUtil.packClone[list[i].index] = null;
            }

            AppFacade.getInstance().SendNotification("sGetPackInfo",2);
        }
    }

    internal void ativateTradeButton()
    {
        btnTrade.enable = true;
    }

    internal void lockTrade()
    {
        btnLock.enable = false;
        lockFrame1.gameObject.SetActive(true);
    }

    internal void oppositeLock()
    {
        lockFrame.gameObject.SetActive(true);
    }
}
