/*
 * Shows one instrument item that arrives as a serialized message: its name, quality, level, force
 * score, additional attributes, source text and sell price. initComponet builds the widgets once
 * and sets isCreate. setDatas decodes the Proto10002 body, fills the labels and stacks them top to
 * bottom, using containMAXHeight as a negative y cursor. If setDatas runs before the widgets
 * exist, it parks its arguments in tempData and flawin, and initComponet replays the call. At the
 * end of layout the total height goes to the FlauntWindow through setBGsize, and getHeight keeps
 * returning it.
 */
using System;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 展示面板-法宝
/// </summary>
public class FlauntInstrument : BasePanel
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
    /// 物品品质文本
    /// </summary>
    private UILabel itemQualityText;
    /// <summary>
    /// 物品等级文本
    /// </summary>
    private UILabel itemLvlText;
    /// <summary>
    /// 物品评分文本
    /// </summary>
    private UILabel itemGradeText;
    /// <summary>
    /// 物品绑定属性文本
    /// </summary>
    private UILabel itemProText;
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
    //分割线
    private UISprite separatorSprite1;
    private UISprite separatorSprite2;
    private UISprite separatorSprite3;

    private int thisID;
    private GameObject go;

    //当前装备评分
    private int instrumentScore;

    private int type;

    private FlauntWindow flawin;

    /// <summary>
    /// Layout cursor in local y. It starts below the header at -140 and grows more negative as each
    /// block is placed; its absolute value is the height given to the window.
    /// </summary>
    public int containMAXHeight = -140;
    /// <summary>
    /// Holds the data from a setDatas call that came before initComponet, so it can be replayed; it
    /// is cleared once the data is applied.
    /// </summary>
    private object tempData = null;
    

	// Use this for initialization
    void Start()
    {
        // Unity calls Start before the component's first update, so setDatas may already have been
        // called by the time the widgets are built here.
        initComponet();
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    public void initComponet()
    {
        nameBg = UICreate.createUISprite(this.gameObject, "titleBg4", 175, -25);
        nameBg.SetDimensions(300, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;
        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard2", 0, 0);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(15, -42);
        bgSprite.name = "bg";
        bgSprite.depth = 0;
        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(175, -25, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;
        go = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(65, -90, 0);
        go.name = "itemImage";
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

        //分割线
        separatorSprite1 = UICreate.createUISprite(this.gameObject, "cutoffRule2", 0, 0);
        separatorSprite1.name = "separatorSprite1";
        separatorSprite1.transform.localPosition = new Vector3(175, -135, 0);
        separatorSprite1.SetDimensions(300, 3);

        itemQualityText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemQualityText.transform.localPosition = new Vector3(115, -78, 0);
        itemQualityText.name = "itemQualityText";
        itemQualityText.depth = 2;

        itemLvlText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(115, -105, 0);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;

        itemGradeText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        // The top-left pivot, ResizeHeight and fixed width of 300 make the label wrap and grow
        // downward. After its text is set, printedSize.y is the height that setDatas takes off the
        // cursor.
        itemGradeText.pivot = UIWidget.Pivot.TopLeft;
        itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";

        //分割线
        separatorSprite2 = UICreate.createUISprite(this.gameObject, "cutoffRule2", 0, 0);
        separatorSprite2.name = "separatorSprite3";
        separatorSprite2.SetDimensions(300, 3);

        itemProText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";

        //分割线
        separatorSprite3 = UICreate.createUISprite(this.gameObject, "cutoffRule2", 0, 0);
        separatorSprite3.name = "separatorSprite3";
        separatorSprite3.SetDimensions(300, 3);

        itemlistDes = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
        itemlistDes.pivot = UIWidget.Pivot.TopLeft;
        itemlistDes.name = "itemlistDes";
        itemlistDes.spacingY = 7;
        itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemlistDes.SetDimensions(300, 20);
        itemlistDes.color = Color.white;

        itemPriceText = UICreate.createLabel(this.gameObject, LanUtil.getValue(105501)+"  23450", 0, 0, 100, 30, 20);
        itemPriceText.pivot = UIWidget.Pivot.TopLeft;
        itemPriceText.name = "itemPriceText";
        moneySprite = UICreate.createMoneyIcon(this.gameObject, 1, 0, 0, -0.01f);
        moneySprite.gameObject.SetActive(false);
        isCreate = true;
        // Replays a deferred setDatas call. isWaiting is cleared first, so the replay runs once
        // and the second isCreate check passes.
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
        // Null data returns before tempData is touched, so an earlier deferred call stays pending.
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

        // The item_id, bind_status and additionals of the message are applied to the VO that
        // MoreUtil.PackVo builds from the id.
        Proto10002 vo = MsgUtil.unSerialize(mode.msg, typeof(Proto10002)) as Proto10002;

        thisID = vo.item_id;
        InstrumentVO tempVO = new InstrumentVO();
        tempVO = MoreUtil.PackVo(thisID.ToString()) as InstrumentVO;
        tempVO.bind = vo.bind_status;
        tempVO.additionalList = vo.additionals;

        itemImage.Value = tempVO;

        // The eighth character of the id is read as one digit and used as the type for the score
        // and the attribute lines. For example, an eighth character of 3 gives type 3. Substring
        // throws on an id shorter than eight characters, and Convert.ToInt32 throws on a
        // non-digit.
        type = Convert.ToInt32(tempVO.id.Substring(7, 1));

        itemNameText.text = ToolUtil.getItemNameWithColor(tempVO);
        
        itemQualityText.text = LanUtil.getValue(112026) + InstrumentUtil.getQualityStr(tempVO.color);
              
        itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl;
        // Levels above 1000 use the second format with two arguments: 2050 gives 2 and 50.
        if (tempVO.use_lvl > 1000)itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), tempVO.use_lvl / 1000, tempVO.use_lvl % 1000);
        itemGradeText.transform.localPosition = new Vector3(30, containMAXHeight);

        instrumentScore = InstrumentUtil.GetItemForce(type, tempVO.additionalList);
        itemGradeText.text = LanUtil.StringProfile(new string[]{ "[044d83]",LanUtil.getValue(105452),"[-][ff00ff]",
                                                    instrumentScore.ToString(),"[-]"});
        containMAXHeight -= (int)itemGradeText.printedSize.y;
        //分割线
        separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight);

        itemProText.text = LanUtil.getValue(112027)+"\n";
        // Each additional value adds one line using the same type name. Positive values use text
        // 112013; zero and negative values use 112014 with the absolute value, so -15 is shown as
        // 15.
        for (int i = 0; i< tempVO.additionalList.Count; i++)
        {
            int additionalValue = tempVO.additionalList[i];
            if (additionalValue > 0)
            {
                itemProText.text += string.Format(LanUtil.getValue(112013), InstrumentUtil.getTypeStr(type), additionalValue);
            }
            else
            {
                itemProText.text += string.Format(LanUtil.getValue(112014), InstrumentUtil.getTypeStr(type), Math.Abs(additionalValue));
            }
        }

        itemProText.transform.localPosition = new Vector3(30, containMAXHeight - 5);
        // The compound assignment subtracts the whole expression, so a printed height of 80 moves
        // the cursor down by 60, not 100. The label itself starts 5 below the cursor.
        containMAXHeight -= (int)itemProText.printedSize.y-20;
        //分割线
        separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight);

        containMAXHeight -= 5;

        itemlistDes.text = HtmlUtil.Color(LanUtil.getValue(100584) + tempVO.outputDes, HtmlUtil.black);
        itemlistDes.transform.localPosition = new Vector3(30, containMAXHeight);
        itemlistDes.gameObject.AddComponent<HreflLabel>();

        // With an empty outputDes the label still holds its prefix. The step is its printed height
        // minus 25, so a height of 20 moves the cursor up by 5; with source text, the same height
        // moves it down by 25.
        if(tempVO.outputDes=="")containMAXHeight -= (int)itemlistDes.printedSize.y - 25;
        else containMAXHeight -= (int)itemlistDes.printedSize.y+5;
        
        itemPriceText.transform.localPosition = new Vector3(30, containMAXHeight);
        
        // A positive sysPrice shows the price and the currency icon named from sellMoneyType.
        // Otherwise the label shows text 105502 and the icon is hidden.
        if (tempVO.sysPrice > 0)
        {
            itemPriceText.text = LanUtil.getValue(105501) + "    " + tempVO.sysPrice;
            moneySprite.spriteName = "money_" + tempVO.sellMoneyType;
            moneySprite.transform.localPosition = new Vector3(97, containMAXHeight - 10);
            moneySprite.gameObject.SetActive(true);
        }
        else
        {
            itemPriceText.text = LanUtil.getValue(105502);
            moneySprite.gameObject.SetActive(false);
        }

        // Reserves 35 for the price row before sizing. A cursor that ends at -435 gives
        // setBGsize(435) and an inner background 385 tall and fw.width - 30 wide.
        containMAXHeight -= 35;
        flawin.setBGsize(DataUtils.absInt(containMAXHeight));
        bgSprite.SetDimensions(fw.width - 30, DataUtils.absInt(containMAXHeight)-50);
        // The window reference is kept only for one layout pass.
        flawin = null;
    }
    public override int getHeight()
    {
        // Height after the last layout, or 140 if setDatas has not yet applied any data.
        return DataUtils.absInt(containMAXHeight);
    }
}
