/*
 * Draws one store slot: a background plate, the item name, the item icon, a price with a currency
 * icon, and a purchase-limit line. Start builds all the widgets, and setData fills them from a
 * ShopItemVO, so setData has to run after Start. onCellClick forwards a click to the icon, and
 * dispose cleans the icon up.
 */
using UnityEngine;
using AssemblyCSharp;

public class FactionSiegeStoreItemCell : MonoBehaviour
{
    public string id;
    private UISprite cellbg = null;
    private UILabel itemName = null;
    private ToolImage itemImage = null;
    private UILabel itemCurrPrice = null;
    private UISprite itemIcon = null;
    protected UILabel xianGou = null;

    protected ShopItemVO itemData;
    private ToolVO toolData = null;

    private void Start()
    {
        gameObject.transform.localScale = Vector3.one;
        cellbg = UICreate.createUISprite(gameObject, "bottomplate", 133, -119, null);
        cellbg.SetDimensions(300, 196);
        // UIDragPanelContents on the plate, and later on the icon, lets a drag that starts on the
        // slot scroll the parent list.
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
        itemImage.cellType = 9;

        itemCurrPrice = UICreate.createBlackLabel(gameObject, "", 70, -140, 100, 30, 20);
        itemCurrPrice.name = "itemCurrPrice";
        itemCurrPrice.pivot = UIWidget.Pivot.TopLeft;
        itemCurrPrice.transform.localPosition = new Vector3(70, -149f, 0f);
        itemCurrPrice.SetDimensions(100, 18);
        itemCurrPrice.depth = 2;
        itemCurrPrice.color = Color.white;

        itemIcon = UICreate.createMoneyIcon(gameObject, 3, 143, -155, 0.01f, 2);
        itemIcon.gameObject.SetActive(false);

        xianGou = UICreate.createBlackLabel(gameObject, "", 74, -170, 100, 30, 20);
        xianGou.name = "xianGou";
        xianGou.pivot = UIWidget.Pivot.TopLeft;
        xianGou.transform.localPosition = new Vector3(70, -181f, 0f);
        xianGou.SetDimensions(100, 18);
        xianGou.depth = 2;
        xianGou.color = Color.white;
    }

    public void onCellClick(GameObject go)
    {
        itemImage.OnClick();
    }

    public void setData(object v)
    {
        // v must be a ShopItemVO; anything else leaves itemData null, and the next line throws.
        this.itemData = v as ShopItemVO;
        this.id = itemData.id;
        // A price of zero or less shows no price text and hides the currency icon. Otherwise the
        // sprite name is built from moneyType, e.g. moneyType 3 gives "money_3".
        if(itemData.price > 0)
        {
            itemCurrPrice.text = LanUtil.getValue("100911") + "      " + itemData.price;
            itemIcon.spriteName = "money_" + itemData.moneyType;
            itemIcon.gameObject.SetActive(true);
        }
        else
        {
            itemCurrPrice.text = "";
            itemIcon.gameObject.SetActive(false);
        }

        int cnt = 0;
        // A counts of 0 shows one fixed text with no number. Any other value shows counts minus
        // buyed_counts after a different text, e.g. counts 5 and buyed_counts 2 show 3.
        if (itemData.counts == 0)
        {
            xianGou.text = LanUtil.getValue(110278);
        }
        else
        {
            cnt = itemData.counts - itemData.buyed_counts;
            xianGou.text = LanUtil.getValue(110279) + cnt.ToString();
        }

        // A fresh ToolVO is built from the item id for the icon, and its own count is forced to 1.
        toolData = MoreUtil.PackVo(itemData.id);
        toolData.counts = 1;
        toolData.bind = itemData.bind;
        toolData.shopData = itemData;
        // shopData is the same object as itemData, so this also sets itemData.counts to 1. The
        // limit line above is computed before this write. Calling setData again with the same
        // object would see counts 1.
        toolData.shopData.counts = 1;
        itemImage.Value = toolData;
        itemImage.setPackImageDepth(2);
        itemImage.cellType = 25;
        itemImage.showItemCount = false;
        itemName.text = toolData.name;
    }

    /// <summary>
    /// A second call does nothing, because itemImage is set to null after Clean.
    /// </summary>
    public void dispose()
    {
        if (itemImage != null)
        {
            itemImage.Clean();
            itemImage = null;
        }
    }
}
