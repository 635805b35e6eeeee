/*
 * Renders one shop cell for the treasure, honor and brave shop grids: a background, item name,
 * item icon, price line and purchase-limit line. createChildren builds the widgets. setData takes
 * a ShopItemVO and uses its shopType to choose the price text, the limit text and the icon's cell
 * type. It then loads the item's tool data into the icon by id.
 */
using AssemblyCSharp;
using UnityEngine;
using ProtoBuf;
using Proto;
using ProtoBuf.Meta;

public class HunterShopItem : DragListCell {

    private UISprite cellbg = null;
    private UILabel itemName = null;
    private ToolImage itemImage = null;
    private UILabel itemCurrPrice = null;
    private UISprite itemIcon = null;
    protected UILabel xianGou = null;
    private ToolVO toolData = null;
    protected ShopItemVO itemData;
    public string id;

    protected override void createChildren() {
        base.createChildren();
        InitUI();
    }

    void InitUI() {
        gameObject.transform.localScale = Vector3.one;

        cellbg = UICreate.createUISprite(gameObject, "bottomplate", 133, -119);
        cellbg.SetDimensions(300, 196);
        // The background and the icon both get UIDragPanelContents, so a drag that starts on
        // either one scrolls the list.
        cellbg.gameObject.AddComponent<UIDragPanelContents>();
        cellbg.name = "cellbg";

        itemName = UICreate.createBlackLabel(gameObject, "", 130, -47, 100, 30, 20);
        itemName.name = "itemName";
        itemName.pivot = UIWidget.Pivot.Center;
        itemName.alignment = NGUIText.Alignment.Center;
        itemName.depth = 2;
        itemName.color = Color.white;

        GameObject go = new GameObject();
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        go.layer = gameObject.layer;
        go.transform.parent = gameObject.transform;
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setPackImageDepth(3);
        itemImage.setLocation(131, -99, -1);
        itemImage.showItemCount = false;
        itemImage.gameObject.AddComponent<UIDragPanelContents>();
        itemImage.cellType = toolType.Shop_Sale_Tool;

        itemCurrPrice = UICreate.createBlackLabel(gameObject, "", 70, -140, 100, 30, 20);
        itemCurrPrice.name = "itemCurrPrice";
        itemCurrPrice.pivot = UIWidget.Pivot.Left;
        itemCurrPrice.gameObject.transform.localPosition = new Vector3(70, -149, 0);
        itemCurrPrice.SetDimensions(100, 18);
        itemCurrPrice.depth = 2;
        itemCurrPrice.color = Color.white;

        // The money icon is created hidden, and setData does not show it.
        itemIcon = UICreate.createMoneyIcon(gameObject, 3, 143, -155, 0.01f, 2);
        itemIcon.gameObject.SetActive(false);

        xianGou = UICreate.createBlackLabel(gameObject, "", 74, -170, 100, 30, 20);
        xianGou.name = "xianGou";
        xianGou.pivot = UIWidget.Pivot.Left;
        xianGou.gameObject.transform.localPosition = new Vector3(74, -181, 0);
        xianGou.SetDimensions(100, 18);
        xianGou.depth = 2;
        xianGou.color = Color.white;
    }

    protected override void setData(object data) {
        base.setData(data);
        // The entry's id is copied to the public id field on every bind.
        itemData = data as ShopItemVO;
        id = itemData.id;
        // This is the number of purchases left; for example, maxBuyCount 5 with buyed_counts 2
        // gives 3.
        int surplusAmount = itemData.maxBuyCount - itemData.buyed_counts;

        if(itemData.shopType == int.Parse(ShopConfig.TREASURE_HUNTER))
            itemCurrPrice.text = "宝藏点数：" + itemData.treasureScore;
        // This generic limit text applies to every type. The honor, medal, brave and lucky
        // branches below overwrite it with the 100933 pattern, filled with the remaining and
        // maximum counts, such as 3 and 5.
        xianGou.text = LanUtil.getValue(110279) + surplusAmount.ToString();
        if(itemData.shopType == int.Parse(ShopConfig.HONOR)) {
            itemCurrPrice.text = "荣誉点数：" + itemData.honor;//价格
            xianGou.text = string.Format(LanUtil.getValue(100933), itemData.maxBuyCount - itemData.buyed_counts, itemData.maxBuyCount); //限购
        }
        if(itemData.shopType == int.Parse(ShopConfig.MEDAL)) {
            itemCurrPrice.text = "战勋点数：" + itemData.medal;//价格
            xianGou.text = string.Format(LanUtil.getValue(100933), itemData.maxBuyCount - itemData.buyed_counts, itemData.maxBuyCount); //限购
        }

        if(itemData.shopType == int.Parse(ShopConfig.BRAVE)) {
            itemCurrPrice.text = "勇气值：" + itemData.brave;//价格
            // When maxBuyCount is zero or below, the limit label is hidden instead of filled.
            if(itemData.maxBuyCount <= 0) {
                xianGou.gameObject.SetActive(false);
            } else {
                xianGou.text = string.Format(LanUtil.getValue(100933), itemData.maxBuyCount - itemData.buyed_counts, itemData.maxBuyCount); //限购
            }

        }

        if(itemData.shopType == int.Parse(ShopConfig.LUCKY_PRICE)) {
            itemCurrPrice.text = "积分：" + itemData.lucky_price;//价格
            if(itemData.maxBuyCount <= 0) {
                xianGou.gameObject.SetActive(false);
            } else {
                xianGou.text = string.Format(LanUtil.getValue(100933), itemData.maxBuyCount - itemData.buyed_counts, itemData.maxBuyCount); //限购
            }

        }

        // Item details come from MoreUtil.PackVo by id. The entry's bind flag and the shop entry
        // itself are copied onto the result before it is handed to the icon.
        toolData = MoreUtil.PackVo(itemData.id);
        toolData.bind = itemData.bind;
        toolData.shopData = itemData;
        itemImage.Value = toolData;
        // The depth is set again after Value is assigned, lowering it from the 3 set in InitUI.
        itemImage.setPackImageDepth(2);

        // Types outside these five keep the cell type already on the image, which starts as
        // Shop_Sale_Tool.
        if(itemData.shopType == int.Parse(ShopConfig.TREASURE_HUNTER))
            itemImage.cellType = toolType.TreasureShop_Sale_Tool;
        else if(itemData.shopType == int.Parse(ShopConfig.HONOR))
            itemImage.cellType = toolType.Shop_Honol_Sale_Tool;
        else if(itemData.shopType == int.Parse(ShopConfig.MEDAL))
            itemImage.cellType = toolType.Shop_Medal_Sale_Tool;
        else if(itemData.shopType == int.Parse(ShopConfig.BRAVE))
            itemImage.cellType = toolType.Shop_Horose_Sale_Tool;
        else if(itemData.shopType == int.Parse(ShopConfig.LUCKY_PRICE))
            itemImage.cellType = toolType.Shop_LuckyPrice_Sale_Tool;

        itemImage.showItemCount = false;
        // The displayed name comes from the tool data, not from the shop entry.
        itemName.text = toolData.name;
    }
}
