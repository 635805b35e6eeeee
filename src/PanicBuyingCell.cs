/*
 * Shows one panic-buying offer in the window's drag list and opens the mall purchase window for
 * it. createChildren builds the labels, the buy button and two currency sprites once. setData
 * fills them from a ProtoPanicItem. onBuy takes the item held by the image and the price from the
 * cell's data.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PanicBuyingCell : DragListCell
{
    private UILabel lblName;
    private UILabel lblLeft;
    private UILabel lblPrice1;
    private UILabel lblPrice2;
    private UILabel lblNum;

    private ToolImage img;

    protected override void createChildren()
    {
        base.createChildren();
        UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("wedding", "itembg", "uiatlas"), 0, 0);
        lblName = UICreate.createBlackLabel(this.gameObject, "", -45, 145, 100, 30, 20);
        lblName.color = Color.white;
        lblName.fontSize = 24;
        lblName.effectStyle = UILabel.Effect.Outline;
        lblName.effectColor = new Color32(132, 45, 14, 255);
        lblName.applyGradient = true;
        lblName.gradientBottom = new Color32(255, 255, 86, 255);
        lblLeft = UICreate.createBlackLabel(this.gameObject, "", -51, 98, 150, 30, 20);
        lblLeft.color = new Color(1, 0.8745098f, 0.64705884f);
        lblLeft.fontSize = 24;
        lblPrice1 = UICreate.createNormalLabel(this.gameObject, "", -55, -25, 150, 30, 20);
        lblPrice2 = UICreate.createNormalLabel(this.gameObject, "", -55, -51, 150, 30, 20);
        lblNum = UICreate.createNormalLabel(this.gameObject, "", -55, -77, 100, 30, 20);
        Button btnBuying = UICreate.createButton(this.gameObject, LanUtil.getValue(110358), 0, -132, 180, 59, 24);
        btnBuying.setDepth(1);
        btnBuying.styleName = "Button1";
        btnBuying.makeTitle();
        // onBuy reads img, so the button works only after setData has run at least once.
        btnBuying.onClick = onBuy;

        UICreate.createUISprite(this.gameObject, "money_3", 98, -32);
        UICreate.createUISprite(this.gameObject, "money_3", 98, -60);
    }
    protected override void setData(object v)
    {
        ProtoPanicItem data = v as ProtoPanicItem;
        lblLeft.text = string.Format(LanUtil.getValue(110359), data.left_amount);
        lblPrice1.text = LanUtil.getValue("101918") + data.org_price;
        lblPrice2.text = LanUtil.getValue("101919") + data.price;
        lblNum.text = LanUtil.getValue("101920") + data.left_buy_times;//剩余购买次数
        // The item image and the name label are built only on the first call. Later calls refresh
        // the amount left, both prices and the remaining buy count, but keep the first item shown.
        if (img == null)
        {
            img = UICreate. create<ToolImage>(this.gameObject, 0, 34);
            img.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            img.cellType = CellType.Cell_Prop;
            ToolVO itemVO = new ToolVO();
            // The ToolVO made on the line above is replaced by the one PackVo builds from the item
            // id, so only the bind flag is set on top of it.
            itemVO = MoreUtil.PackVo(data.item_id.ToString());
            itemVO.bind = data.item_bind;
            img.showItemCount = false;
            img.Value = itemVO;
            img.setPackImageDepth(2);
            img.setLocation(0, 25);
            lblName.text = itemVO.name;
        }
    }

    /// <summary>
    /// Buys one unit. The item is flagged as a panic-buy entry and priced with money type 3 at the
    /// offer price, not the original price, then handed to the mall buy window.
    /// </summary>
    private void onBuy(GameObject g) {
        ToolVO itemVO = img.Value as ToolVO;
        itemVO.counts = 1;
        itemVO.mallData = new MallItemVO();
        itemVO.mallData.isPanicPanel = true;        // 标识是否是抢购物品    
        itemVO.mallData.money_type = 3;
        itemVO.mallData.curr_price = (data as ProtoPanicItem).price;
        MallBuyWindow.getInstance().showWindow(itemVO);
    }
}
