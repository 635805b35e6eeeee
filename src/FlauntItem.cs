/*
 * Shows a general item in the display panel: its name, level, description, bind state, source text
 * and sell price, placed over a framed grid background. It uses the same handshake as the
 * instrument panel. initComponet builds the widgets and sets isCreate, and setDatas defers through
 * tempData and isWaiting until then. containMAXHeight is the downward layout cursor, and its
 * absolute value becomes the height of the window and of the panel.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 展示面板-物品
/// </summary>
public class FlauntItem : BasePanel
{
    /// <summary>
    /// 是否已经创建完成
    /// </summary>
    public bool isCreate = false;
    /// <summary>
    /// 是否需要等待创建完成后再显示
    /// </summary>
    private bool isWaiting = false;

    private UISprite bgSprite;
    /// <summary>
    /// 名称背景
    /// </summary>
    private UISprite nameBg;
    /// <summary>
    /// 物品名称文本
    /// </summary>
    private UILabel itemNameText;
    /// <summary>
    /// 物品等级文本
    /// </summary>
    private UILabel itemLvlText;
    /// <summary>
    /// 物品描述文本
    /// </summary>
    private UILabel itemDesText;
    /// <summary>
    /// 物品绑定属性文本
    /// </summary>
    private UILabel itemBindText;
    /// <summary>
    /// 物品价格文本
    /// </summary>
    private UILabel itemPriceText;
    /// <summary>
    /// 物品Image
    /// </summary>
    private ToolImage itemImage;
    /// <summary>
    /// 金钱图标
    /// </summary>
    private UISprite moneySprite;
    /// <summary>
    /// 物品简单说明文本
    /// </summary>
    private UILabel itemlistDes;

    private UISprite gridBg;
    //分割线
    private UISprite separatorSprite1;
    private UISprite separatorSprite2;

    private int thisID;
    private GameObject go;

    private FlauntWindow flawin;

    public int containMAXHeight = -140;
    private object tempData = null;

    // Use this for initialization
    void Start()
    {
        initComponet();
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    public void initComponet()
    {
        nameBg = UICreate.createUISprite(this.gameObject, "titleBg8", 179, -32);
        nameBg.SetDimensions(291, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;
        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 0);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(21, -50);
        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.name = "itemNameText";
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(183, -34, 0);
        go = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(68, -96, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

        //物品图片背景
        gridBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 0, 0);
        gridBg.pivot = UIWidget.Pivot.TopLeft;
        gridBg.SetDimensions(288, 137);
        gridBg.transform.localPosition = new Vector3(30, -145, 0);

        //分割线
        separatorSprite1 = UICreate.createUISprite(this.gameObject, "cutoffRule", 0, 0);
        separatorSprite1.name = "separatorSprite1";
        separatorSprite1.transform.localPosition = new Vector3(175, -141, 0);
        separatorSprite1.SetDimensions(280, 2);
        itemLvlText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(121, -87, 0);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;
        itemDesText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemDesText.pivot = UIWidget.Pivot.TopLeft;
        itemDesText.name = "itemDesText";
        itemDesText.SetDimensions(280, 20);
        itemDesText.spacingY = 4;
        itemBindText = UICreate.createLabel(this.gameObject, "", 121, -114, 100, 30, 20);
        itemBindText.name = "itemBindText";
		
		//分割线
		separatorSprite2 = UICreate.createUISprite(this.gameObject, "cutoffRule", 0, 0);
        separatorSprite2.name = "separatorSprite2";
        separatorSprite2.SetDimensions(280, 2);
		
        itemlistDes = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
        itemlistDes.pivot = UIWidget.Pivot.TopLeft;
        itemlistDes.name = "itemlistDes";
        itemlistDes.transform.localPosition = new Vector3(22, -111.8f, 0);
        itemlistDes.SetDimensions(180, 100);
        itemlistDes.spacingY = 4;
        itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
        itemlistDes.color = Color.white;
        itemPriceText = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(105501)+"  23450", 0, 0, 100, 30, 20);
        itemPriceText.pivot = UIWidget.Pivot.TopLeft;
        itemPriceText.name = "itemPriceText";
        moneySprite = UICreate.createMoneyIcon(this.gameObject, 1, 0, 0, -0.01f);
        moneySprite.gameObject.SetActive(false);
        isCreate = true;
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(tempData, flawin);
        }
    }

    /// <summary>
    ///设置展示面板
    /// </summary>
    /// <param name="data"></param>
    public void setDatas(object data, FlauntWindow fw)
    {
        if (data == null)
            return;

        this.tempData = data;
        flawin = fw;
        if (!isCreate)
        {
            isWaiting = true;
            return;
        }
        this.tempData = null;

        FlauntVO mode = data as FlauntVO;

        Proto10002 vo = MsgUtil.unSerialize(mode.msg, typeof(Proto10002)) as Proto10002;

        thisID = vo.item_id;
        ToolVO tempVO = new ToolVO();
        // Only bind_status is copied from the message here; additionals are not read for plain
        // items.
        tempVO = MoreUtil.PackVo(thisID.ToString());
        tempVO.bind = vo.bind_status;
        itemImage.Value = tempVO;

        itemNameText.text = ToolUtil.getPromptWinItemNameColor(tempVO);
        
        itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl;
        itemDesText.text =  tempVO.des;
        itemDesText.gameObject.AddComponent<HreflLabel>();
        // The description starts 16 below the cursor, and the cursor then drops by its printed
        // height plus 10. For example, a printed height of 48 takes -140 to -198, then 5 more to
        // -203 for the separator and 6 more to -209 for the source text.
        itemDesText.transform.localPosition = new Vector3(38, containMAXHeight - 16);
        containMAXHeight -= (int)itemDesText.printedSize.y + 10;
        // bind_status is used directly as an index into BIND_TYPE_ARR, so a value outside that
        // array throws.
        itemBindText.text = ToolUtil.BIND_TYPE_ARR[tempVO.bind];
        containMAXHeight -= 5;
        //分割线
        separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight);
        containMAXHeight -= 6;

		// NGUI color tags give the prefix and the source text different colors, and each is closed
		// with [-].
		itemlistDes.text = string.Format("[572f0b]{0}[-][d81b1b]{1}[-]",LanUtil.getValue(100584), tempVO.outputDes);
        itemlistDes.transform.localPosition = new Vector3(38, containMAXHeight);
        itemlistDes.gameObject.AddComponent<HreflLabel>();

        // Same step as the instrument panel: an empty source shrinks the step by 25, and text adds
        // 5 to the printed height.
        if(tempVO.outputDes=="")containMAXHeight -= (int)itemlistDes.printedSize.y - 25;
        else containMAXHeight -= (int)itemlistDes.printedSize.y+5;

        // The grid stretches to the cursor. A cursor of -320 gives a height of 172, so its bottom
        // sits at -317 given its top at -145.
        gridBg.height = -containMAXHeight - 148;
        itemPriceText.transform.localPosition = new Vector3(38, containMAXHeight - 11);
        if (tempVO.sysPrice > 0)
        {
            itemPriceText.text = LanUtil.getValue(105501) + "    " + tempVO.sysPrice;
            moneySprite.spriteName = "money_" + tempVO.sellMoneyType;
            // The sprite is resized to its native size after spriteName changes, because currency
            // icons may differ in size.
            moneySprite.MakePixelPerfect();
            moneySprite.transform.localPosition = new Vector3(97, itemPriceText.transform.localPosition.y -7);
            moneySprite.gameObject.SetActive(true);
        }
        else
        {
            itemPriceText.text = LanUtil.getValue(105502);
            // With no price, the label moves right to x 140 and no icon is shown.
            itemPriceText.transform.localPosition = new Vector3(140, containMAXHeight - 11);
            moneySprite.gameObject.SetActive(false);
        }
        containMAXHeight -= 35;
        flawin.setBGsize(DataUtils.absInt(containMAXHeight));
        // For a cursor that ends at -450 after the price row, this gives setBGsize(450) and a
        // background 370 tall and flawin.w - 43 wide.
        bgSprite.SetDimensions(flawin.w - 43, DataUtils.absInt(containMAXHeight) - 80);
        flawin = null;
    }
    public override int getHeight()
    {
        // Same height as passed to setBGsize at the end of the last layout.
        return DataUtils.absInt(containMAXHeight);
    }
}
