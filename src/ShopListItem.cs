/*
 * One cell of the shop's horizontal drag list. createChildren lays out the NGUI widgets once, and
 * setData fills them for each ShopItemVO the list hands in. setData picks the displayed price from
 * the first nonzero of price, aifuben_price, exploit and reputation. For the last three it also
 * works out how many the player can afford. It then wraps the entry in a ToolVO for the item
 * image. That toolData is what the buy window and the buyback notification later read.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 商店列表具体每项
/// </summary>
public class ShopListItem : AssemblyCSharp.DragListCell {
    /// <summary>
    /// 物品底板
    /// </summary>
    private UISprite bgImage;

    /// <summary>
    /// 物品图标
    /// </summary>
    private ToolImage itemImage;

    /// <summary>
    /// 物品名称
    /// </summary>
    private UILabel itemNameText;

    /// <summary>
    /// 需求材料
    /// </summary>
    private UILabel materialText;

    /// <summary>
    /// 物品售价
    /// </summary>
    private UILabel itemPriceText;

    /// <summary>
    /// 购买按钮
    /// </summary>
    private Button buyBtn;

    /// <summary>
    /// 回购按钮
    /// </summary>
    private Button buyBackBtn;

    /// <summary>
    /// 物品信息
    /// </summary>
    private ToolVO toolData;

    /// <summary>
    /// 存放数据
    /// </summary>
    public ShopItemVO itemData;

    /// <summary>
    /// 货币icon
    /// </summary>
    private UISprite moneyIcon;

    /// <summary>
    /// 装备光效
    /// </summary>
    private UISprite zhuguangSprite;

    /// <summary>
    /// Only drops the reference before the base cleanup; the sprite itself is not destroyed here.
    /// </summary>
    public override void clean() {
        if (this.zhuguangSprite != null)
            this.zhuguangSprite = null;        
        base.clean();        
    }

    /// <summary>
    /// createChildren
    /// </summary>
    protected override void createChildren() {
        // A click anywhere on the cell is forwarded to the item image through onAllClick.
        this.onClick = this.onAllClick;
        base.createChildren();
        // Positions are local offsets inside the cell. The background sits at depth 0, and the
        // labels and money icon at depth 2.
        this.bgImage = UICreate.createUISprite(this.gameObject, "bottomplate", 85, -75);
        this.bgImage.SetDimensions(230, 138);
        this.bgImage.name = "bgImage";
        this.bgImage.depth = 0;


        this.moneyIcon = UICreate.createMoneyIcon(this.gameObject, 3, 97, -67, -0.01f);
        this.moneyIcon.SetDimensions(24, 24);
        this.moneyIcon.depth = 2;

        GameObject go = new GameObject();
        this.itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        go.transform.parent = this.gameObject.transform;
        // The image is sized like a pack slot with its own count label hidden. setData decides per
        // shop whether the count is shown.
        this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        this.itemImage.setPackImageDepth(3);
        this.itemImage.isCountLabelShow = false;
        this.itemImage.setLocation(40, -85, -1);

        this.itemPriceText = UICreate.createBlackLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        this.itemPriceText.name = "itemPriceText";
        this.itemPriceText.pivot = UIWidget.Pivot.Left;
        this.itemPriceText.color = Color.white;
        this.itemPriceText.transform.localPosition = new Vector3(115, -70, 0);
        this.itemPriceText.depth = 2;

        this.materialText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        this.materialText.name = "materialText";
        this.materialText.pivot = UIWidget.Pivot.TopLeft;
        this.materialText.multiLine = true;
        this.materialText.SetDimensions(100, 20);
        // The label keeps a fixed width and grows in height with each material line. The TopLeft
        // pivot makes extra lines extend downward.
        this.materialText.overflowMethod = UILabel.Overflow.ResizeHeight;
        this.materialText.depth = 2;
        this.materialText.transform.localPosition = new Vector3(80, -85, -1);

        this.itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        this.itemNameText.name = "itemNameText";
        this.itemNameText.pivot = UIWidget.Pivot.Center;
        this.itemNameText.depth = 2;
        this.itemNameText.transform.localPosition = new Vector3(90, -30);
    }

    /// <summary>
    /// setData
    /// </summary>
    protected override void setData(object v) {
        this.itemData = v as ShopItemVO;
        // ShopConfig.BUYBACK is parsed as an int, so it must be a numeric string. Buyback cells
        // use cell type 6 and show the stack count.
        if (this.itemData.shopType == int.Parse(ShopConfig.BUYBACK)) {
            this.itemImage.cellType = 6;
            this.itemImage.showItemCount = true;
        } else {
            this.itemImage.cellType = 4;
            this.itemImage.showItemCount = false;
        }

        //金币
        if (itemData.price != 0) {
            // The sprite name is built from the money type, and the text is unit price times
            // count: price 50 with counts 3 shows "150".
            this.moneyIcon.spriteName = "money_" + this.itemData.moneyType;
            this.itemPriceText.text = (this.itemData.price * this.itemData.counts).ToString();
            this.moneyIcon.gameObject.SetActive(true);
            this.itemPriceText.gameObject.SetActive(true);
            this.materialText.transform.localPosition = new Vector3(80, -95, 0);
        } else if (itemData.aifuben_price != 0) {
            // This branch always uses the money_4 icon, whatever moneyType holds.
            this.moneyIcon.spriteName = "money_4";
            this.itemPriceText.text = (this.itemData.aifuben_price * this.itemData.counts).ToString();
            this.moneyIcon.gameObject.SetActive(true);
            this.itemPriceText.gameObject.SetActive(true);
            this.materialText.transform.localPosition = new Vector3(80, -95, 0);
            // The price text above uses the incoming count. The count is then replaced by how many
            // the player's score buys, using integer division: score 250 at price 100 gives 2, and
            // score 40 gives 0, which is raised to 1.
            this.itemData.counts = AssemblyCSharp.PlayerData.getInstance().data.moneyData.score / this.itemData.aifuben_price;

            if (this.itemData.counts < 1)
                this.itemData.counts = 1;

        } else if (itemData.exploit != 0) {
            // Exploit prices show as a localized label plus value with no icon, and the label
            // moves left. The count follows the same affordability rule using the player's
            // exploit.
            this.moneyIcon.gameObject.SetActive(false);
            this.itemPriceText.transform.localPosition = new Vector3(80, -58, 0);
            this.itemPriceText.text = LanUtil.getValue(106707) + itemData.exploit.ToString();
            this.itemPriceText.gameObject.SetActive(true);
            this.materialText.transform.localPosition = new Vector3(80, -95, 0);
            this.itemData.counts = AssemblyCSharp.PlayerData.getInstance().data.moneyData.exploit / this.itemData.exploit;

            if (this.itemData.counts < 1)
                this.itemData.counts = 1;

        } else if (itemData.reputation != 0) {
            this.moneyIcon.gameObject.SetActive(false);
            this.itemPriceText.transform.localPosition = new Vector3(80, -58, 0);
            this.itemPriceText.text = LanUtil.getValue(110369) + itemData.reputation.ToString();
            this.itemPriceText.gameObject.SetActive(true);
            this.materialText.transform.localPosition = new Vector3(80, -95, 0);
            this.itemData.counts = AssemblyCSharp.PlayerData.getInstance().data.moneyData.reputation / this.itemData.reputation;

            if (this.itemData.counts < 1)
                this.itemData.counts = 1;

        } else {
            // An entry with no price of any kind hides both price widgets and moves the materials
            // up into the freed space.
            this.moneyIcon.gameObject.SetActive(false);            
            this.itemPriceText.gameObject.SetActive(false);
            this.materialText.transform.localPosition = new Vector3(80, -65, 0);
        }

        // A fresh ToolVO is fetched for each setData. It carries bind, the computed count and the
        // entry itself, so later clicks see the shop data.
        this.toolData = MoreUtil.PackVo(this.itemData.id);
        this.toolData.bind = this.itemData.bind;
        this.toolData.counts = this.itemData.counts;
        this.toolData.shopData = this.itemData;
        this.itemImage.Value = this.toolData;

        //物品名
        this.itemNameText.text = this.toolData.name;
        this.itemImage.setPackImageDepth(2);

        //材料
        this.materialText.text = "";
        // In the POINTS shop every entry is skipped, so the material text stays empty. Otherwise
        // each pair becomes "name x amount", with newlines between entries but none after the
        // last.
        for (int i = 0; i < this.itemData.materialArr.Count; i++) {
            if (this.itemData.shopType == int.Parse(ShopConfig.POINTS)) {
                continue;
            }
            this.materialText.text += MoreUtil.PackVo((this.itemData.materialArr[i] as ArrayList)[0].ToString()).name + "x" + (this.itemData.materialArr[i] as ArrayList)[1].ToString();
            if (i < this.itemData.materialArr.Count - 1)
                this.materialText.text += "\n";
        }
    }

    /// <summary>
    /// 购买按钮事件
    /// </summary>
    private void onBuyClick(GameObject gameObject) {
        // The buy window gets the toolData whose count was set in setData.
        ShopBuyWindow.getInstance().showWindow(this.toolData);
    }

    /// <summary>
    /// 回购事件
    /// </summary>
    private void onBuyBackClick(GameObject gameObject) {
        // Sends the entry's index; for buyback entries this is the index taken from the sold-out
        // record.
        AssemblyCSharp.AppFacade.getInstance().SendNotification("sBuyback", this.toolData.shopData.index);
    }

    /// <summary>
    /// 物品全貌
    /// </summary>
    private void onAllClick(GameObject gameObject) {
        itemImage.OnClick();
    }
}
