/*
 * Builds a single item-detail panel under a FlauntWindow: the UI widgets are created once when the
 * component starts, and setDatas then fills and positions them. setDatas takes a FlauntVO,
 * deserializes its message into a Proto10002 and looks up the item's tool data and config. It
 * stacks the separators, description, model slot, list text and price downward by decrementing
 * containMAXHeight, then passes the final height back to the window. The mount model loads
 * asynchronously and is placed in loadMountsComplete, using the height saved before the load
 * started. If data arrives before the widgets exist, it is stored and applied at the end of
 * initComponet.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Proto;
using AssemblyCSharp;

public class FlauntEgg : BasePanel {

    // 内容区的最大高度
    public int containMAXHeight = -140;
    /// <summary>
    /// Holds the last accepted data so that initComponet can replay it when setDatas ran before the
    /// widgets existed.
    /// </summary>
    private FlauntVO thisvo = null;
    /// <summary>
    /// Layout height captured just before the model load starts; loadMountsComplete places the
    /// model 75 units below it.
    /// </summary>
    private int tempHeight = 0;
    /// <summary>
    /// Set before the async load starts because loadMountsComplete reads it to pick the asset out
    /// of the bundle.
    /// </summary>
    private string modelName = "";

    // 是否创建完成
    public bool isCreate;

    // 是否等待创建
    private bool isWaiting;

    // 背景图片
    private UISprite bgSprite;
    // 名称背景
    private UISprite nameBg;

    // 道具名字
    private UILabel itemNameText;
    // 道具需要等级
    private UILabel itemLvlText;
    // 描述文本
    private UILabel itemDesText;
    // 价格文本
    private UILabel itemPriceText;
    // 列表描述文本
    private UILabel itemlistDes;

    // 图片资源
    private ToolImage itemImage;
    // 临时道具
    private ToolImage tempitemImage;

    // 钱图标
    private UISprite moneySprite;

    // 分割线
    private UISprite separatorSprite2;
    private UISprite separatorSprite3;
    private int thisID;
    private GameObject go;
    private GameObject petModel;
    private List<System.Object> giftList;
    /// <summary>
    /// Owning window, kept only between setDatas and the end of its layout, including across a
    /// deferred replay.
    /// </summary>
    private FlauntWindow flawin;

    // Use this for initialization
    void Start () {
        initComponet();
    }

    /// <summary>
    /// Creates every widget at fixed local positions, with empty text where setDatas fills it
    /// later; the vertical positions of the separators, description, list text and price are set by
    /// setDatas.
    /// </summary>
    public void initComponet() {

        nameBg = UICreate.createUISprite(this.gameObject, "titleBg8", 179, -32, null);
        nameBg.SetDimensions(291, 30);
        nameBg.name="nameBg";
        nameBg.depth = 0;

        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 0, null);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(21, -50,0);
        bgSprite.name = "bg";
        bgSprite.depth = 0;
       
        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(175, -34, 0);
        itemNameText.name="itemNameText";
        itemNameText.depth = 1;

		itemLvlText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30);
		itemLvlText.name="itemLvlText";
		itemLvlText.transform.localPosition = new Vector3 (115, -92, 0);

        itemDesText = UICreate.createYellowLabel(this.gameObject, "",  0, 0, 100, 30);
        itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemDesText.pivot = UIWidget.Pivot.TopLeft;
        itemDesText.name = "itemDesText";
        itemDesText.SetDimensions(300, 20);
        itemDesText.spacingY = 4;


        itemlistDes = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(105500),  0, 0, 100, 30);
        itemlistDes.name = "itemlistDes";
        itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemlistDes.pivot = UIWidget.Pivot.TopLeft;
        itemlistDes.transform.localPosition = new Vector3(22, -111.8f, 0);
        itemlistDes.SetDimensions(300, 20);
        itemlistDes.spacingY = 7;

        go=UICreate.createGameObject(this.gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
        itemImage.setLocation(65, -90, 0);
        go.name = "itemImage";
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;


		itemPriceText = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(105501) + "  ", 0, 0, 100, 30);
		itemPriceText.name="itemPriceText";
		itemPriceText.pivot = UIWidget.Pivot.TopRight;
		itemPriceText.transform.localPosition = new Vector3(0, 0, 0);


        // 初始化货币类型
        moneySprite = UICreate.createMoneyIcon(this.gameObject, 1, 0f, 0f, -0.01f, 0);
        moneySprite.gameObject.SetActive(false);

        // 分割线
        separatorSprite2 = UICreate.createUISprite(this.gameObject, "cutoffRule", 6, 0, null);
        separatorSprite2.name = "separatorSprite2";
        separatorSprite2.SetDimensions(300, 2);

        // 分割线
        separatorSprite3 = UICreate.createUISprite(this.gameObject, "cutoffRule", 6, 0, null);
        separatorSprite3.SetDimensions(300, 2);
        separatorSprite3.name = "separatorSprite3";

        // Must be set before the replay below, otherwise setDatas would see the panel as not
        // created and defer again.
        isCreate = true;

        // 如果被创建前就有数据过来。。则调用
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(thisvo, flawin);
        }
		

    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public void setDatas(object data, FlauntWindow fw) {

        // Anything that is not a FlauntVO, including null, is ignored and leaves the previous
        // content and state unchanged.
        FlauntVO d = data as FlauntVO;
        if (d == null)
            return;
		thisvo = d;
        flawin = fw;
        // Called before Start has built the widgets, so the data is only stored and the layout
        // runs later from initComponet.
        if(!isCreate)
        {
            isWaiting = true;
            return;
        }
        Proto10002 p1002 = MsgUtil.unSerialize(d.msg, typeof(Proto10002)) as Proto10002;

        thisID = p1002.item_id;

        ToolVO ttVo = new ToolVO();
        ttVo = MoreUtil.PackVo(thisID + "");
        ttVo.bind = p1002.bind_status;
        itemNameText.text = ToolUtil.getPromptWinItemNameColor(ttVo);

        // The config entry is indexed with the tool id; a missing petAptitude key leaves the
        // suffix empty rather than failing.
        Dictionary<string, object> itemMap = JsonUtil.getMiniObject(PackConfig.getConfig(), ttVo.id) as Dictionary<string, object>;
        string falunt = "";
        System.Object KM;
        if (itemMap.TryGetValue("petAptitude", out KM))
        {
            falunt = KM.ToString();
        }
        itemDesText.text = ttVo.des + "\n" + LanUtil.getValue(105467) + falunt;


        // A zero or negative system price shows the alternate text instead of an amount.
        if (ttVo.sysPrice > 0)
        {
            itemPriceText.text  = LanUtil.getValue(105501) + "   " + ttVo.sysPrice;
            moneySprite.spriteName = "money_" + ttVo.sellMoneyType;
		}
		else
		{
			itemPriceText.text =  LanUtil.getValue (105502);
		}

        itemImage.Value = ttVo;
        //分割线的位置
        containMAXHeight += 5;
        separatorSprite2.transform.localPosition = new Vector3(180, containMAXHeight, 0);
        containMAXHeight -= 5;
        itemDesText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
        containMAXHeight -= 180;

        //坐骑模型
        modelName = JsonUtil.getString(PackConfig.getConfig(), ttVo.id + ".model");
         // Saved because the load completes later, after containMAXHeight has moved on.
         tempHeight = containMAXHeight;
       // The model is placed in the callback, not here; the layout below reserves 100 units for it
       // without waiting.
       LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelName, "mounts"), loadMountsComplete);


        containMAXHeight -= 100;


        itemlistDes.text = "[563311]" + LanUtil.getValue(100584) + HtmlUtil.Color(ttVo.outputDes, HtmlUtil.red);
        itemlistDes.transform.localPosition = new Vector3(30, containMAXHeight, 0);
        itemlistDes.gameObject.AddComponent<HreflLabel>();
        // Uses the label's printed height after the text is set, so longer wrapped text pushes the
        // separator and price further down.
        containMAXHeight -= (int)(itemlistDes.printedSize.y + 5);

        //分割线的位置
        separatorSprite3.transform.localPosition = new Vector3(180, containMAXHeight + 0.5f, 0);
        containMAXHeight -= 10;

        itemPriceText.transform.localPosition = new Vector3(218, containMAXHeight, 0);
        containMAXHeight -= 35;

        //设置背景大小
        fw.setBGsize(DataUtils.absInt(containMAXHeight));
		// The window gets the full content height, while the inner background is 60 units shorter
		// and 43 narrower than the window width.
		bgSprite.SetDimensions(fw.w - 43, DataUtils.absInt(containMAXHeight) - 60);

        flawin = null;

    }

    /// <summary>
    /// Replaces any previously loaded model before placing the new one.
    /// </summary>
    private void loadMountsComplete(LoadParam param)
    {
        if (petModel != null)
        {
            MonoBehaviour.Destroy(petModel);
            petModel = null;
        }
        // The asset is looked up by the modelName current at callback time, then parented to this
        // panel with unit scale.
        petModel = UnityEngine.Object.Instantiate(param.assetbundle.Load(modelName), base.transform.localPosition, Quaternion.identity) as GameObject;
        petModel.transform.parent = base.gameObject.transform;
        petModel.transform.localScale = Vector3.one;
        petModel.transform.localPosition = new Vector3(175, tempHeight - 75, -150);
        petModel.transform.eulerAngles = new Vector3(0, 120, 0);
    }

    /// <summary>
    /// 获的内容区的高度
    /// </summary>
    /// <returns></returns>
    public override int getHeight()
    {
        // Returns the positive size of the content laid out so far, e.g. 490 for a final value of
        // -490.
        return DataUtils.absInt(containMAXHeight);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void dispose() {
        // Resets the layout start before the object is destroyed.
        containMAXHeight = -110;
        petModel = null;
        giftList = null;
        Destroy(this.gameObject);
    }
}
