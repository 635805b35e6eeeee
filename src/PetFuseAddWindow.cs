/*
 * Shows a window with three cells, one per configured item, that add aptitude experience to the
 * pet in the static petId. OnStart builds the three PetFuseAddItem cells, the progress bar and the
 * gold label, then sends "sFuseAdd" with petId. SetData(Proto51400522) reads config entries
 * "fuseTool.0" to "fuseTool.2" into FuseItemVO objects. It hands one to each cell and shows
 * combine_value/total_value on the bar. A cell's choose button sends a Proto11400522 through
 * "sFuseBuy", first asking for confirmation when none of that item is in the bag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 使用资质丹
/// </summary>
public class PetFuseAddItem : MonoBehaviour
{
    //格子图片组
    private ToolImage thingImage;

    //物品信息
    private ToolVO toolVO;
    //提升经验
    private UILabel lblExp;
    //数据
    private FuseItemVO myVO;
    //按钮
    private Button btnChoose;

    /// <summary>
    /// Must run before SetData, because SetData writes into thingImage and lblExp, which are
    /// created here. PetFuseAddWindow.OnStart calls it right after AddComponent.
    /// </summary>
    public void Init()
    {
        //初始化格子和清理方法
        thingImage = UICreate.create<ToolImage>(gameObject, 0, 0, 0);

        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.showItemCount = false;
        thingImage.cellType = CellType.Cell_Prop;
        thingImage.setPackImageDepth(5);

        // The y of -91 places the button just under the cell image, with the label between them at
        // -57.
        btnChoose = UICreate.createButton(gameObject, "", 0, -90 - 1, 90, 35);
        btnChoose.setText(LanUtil.getValue(110804));//"选择"
        btnChoose.setSize(90, 35);
        btnChoose.setDepth(3);
        btnChoose.onClick = OnClickBtn;
        // Continuous clicking stays enabled here; OnClickBtn switches it off through
        // StopContinueClick whenever the request is not sent at once.
        btnChoose.isCanContinueClick = true;

        //经验
        lblExp = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        lblExp.pivot = UIWidget.Pivot.Center;
        lblExp.transform.localPosition = new Vector3(0, -57);
        lblExp.depth = 3;
        lblExp.effectStyle = UILabel.Effect.None;
    }

    /// <summary>
    /// Sends the request directly when the bag holds the item, or when the cell's posID has a true
    /// entry in NoMoreTipsWindow.tipsDic2. Otherwise it opens a popup whose confirm callback is
    /// SendToServer.
    /// </summary>
    private void OnClickBtn(GameObject go)
    {
        // Stays false only on the popup branch, so continuous clicking is stopped while the popup
        // waits for an answer.
        bool isCanContinue = false;
        if (PackListUtil.getInstance().getDragInfoVO(myVO.id).counts == 0)
        {
            bool isTrue = true;
            NoMoreTipsWindow.boxShow = true;
            // A failed TryGetValue leaves isTrue false, so a missing key also shows the popup. For
            // example, posID 2 with no "2" entry gets the popup.
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue(myVO.posID.ToString(), out isTrue) || !isTrue)
            {
                // The text uses myVO.price and toolVO.name, so SetData must have run on this cell
                // first.
                NoMoreTipsWindow.showPopup(myVO.posID.ToString(), string.Format(LanUtil.getValue(110805), myVO.price, toolVO.name), this.SendToServer, null, LanUtil.getValue(100205), "");
            }
            else
            {
                SendToServer();
                isCanContinue = true;
            }
        }
        else
        {
            SendToServer();
            isCanContinue = true;
        }

        if (!isCanContinue)
            btnChoose.StopContinueClick();
    }

    //选择一种资质丹
    private void SendToServer()
    {
        // Always asks for one unit; the cell's slot index posID, from 0 to 2, goes out as type and
        // the pet id as beast.
        Proto.Proto11400522 req = new Proto.Proto11400522();
        req.amount = 1;
        req.beast = myVO.petId;
        req.type = myVO.posID;
        AppFacade.getInstance().SendNotification("sFuseBuy", req);
    }

    /// <summary>
    /// The bag count is read separately from the displayed ToolVO, so the cell shows owned against
    /// required. For example, 3 owned and count 1 gives SetNeedCount(3, 1); an item missing from
    /// the bag gives 0.
    /// </summary>
    public void SetData(FuseItemVO vo)
    {
        myVO = vo;
        ToolVO inBag = PackListUtil.getInstance().getVoInBag(vo.id);
        toolVO = new ToolVO();
        toolVO = MoreUtil.PackVo(vo.id);
        thingImage.Value = toolVO;
        thingImage.SetNeedCount(inBag != null ? inBag.counts : 0, vo.count);
        // exp stays a config string and is formatted straight into text 110806.
        lblExp.text = string.Format(LanUtil.getValue(110806), vo.exp);
    }

}

/// <summary>
/// 资质丹单个VO
/// </summary>
public class FuseItemVO
{
    /// <summary>
    /// Slot index 0 to 2 given by PetFuseAddWindow.SetData; it also keys the tip dictionary and is
    /// sent as the request type.
    /// </summary>
    public int posID;//位置
    public string id;
    public int bind;
    /// <summary>
    /// Copied from PetFuseAddWindow.petId when the window fills its cells.
    /// </summary>
    public long petId;// 需要喂养宠物ID，由选择的宠物传入
    /// <summary>
    /// Required amount, shown against the bag count by SetNeedCount.
    /// </summary>
    public int count;
    public string exp;
    /// <summary>
    /// Only used to format the confirmation popup text.
    /// </summary>
    public int price;
}

/// <summary>
/// 喂食资质丹窗口
/// </summary>
public class PetFuseAddWindow : Window
{
    /// <summary>
    /// Set in the constructor and cleared in destroy, so it refers to the open window or is null.
    /// </summary>
    public static PetFuseAddWindow instance;
    /// <summary>
    /// Read by OnStart and SetData and reset to 0 in destroy.
    /// </summary>
    public static long petId = 0;
    //标准容器宽高
    private int width = 544;
    private int height = 288;
    private ProgressBar petAddProgress;
    private UISprite spriteMoneyBg;
    private UISprite spriteMoneyIcon;
    private UISprite spriteBg1;
    private UISprite spriteBg2;
    private UILabel lblTips;
    private UILabel lblMoney;
    private GameObject myContent;
    private GameObject moneyGroup;
    /// <summary>
    /// Index i holds the cell that SetData fills from "fuseTool.i", matching that cell's posID.
    /// </summary>
    private List<PetFuseAddItem> itemList = new List<PetFuseAddItem>();

    public PetFuseAddWindow()
    {
        instance = this;
    }
    protected override void OnStart()
    {
        base.OnStart();
        setSize(width, height);
        setBGStyle("defaultBaseboard0");
        // Offsets half the size right and down, (272, -144), so children laid out around 0 sit
        // centred in the window.
        myContent = UICreate.createGameObject(content, width / 2, -1 * height / 2);
        myContent.gameObject.name = "myContent";
        for (int i = 0; i < 3; i++)
        {
            // (i - 1) * 150 gives x positions -150, 0 and 150 for the three cells.
            GameObject item = UICreate.createGameObject(myContent, (i - 1) * 150, 115);
            PetFuseAddItem box = item.AddComponent<PetFuseAddItem>();
            box.Init();
            itemList.Add(box);

        }
        spriteBg1 = UICreate.createUISprite(myContent, "defaultBaseboard10", 0, 81);
        spriteBg1.SetDimensions(500, 194);
        spriteBg1.depth = 1;
        spriteBg1.gameObject.name = "bg1";
        spriteBg2 = UICreate.createUISprite(myContent, "defaultBaseboard6", 0, 82);
        spriteBg2.SetDimensions(480, 178);
        spriteBg2.depth = 2;
        spriteBg2.gameObject.name = "bg2";
        //标题
        lblTips = UICreate.createYellowLabel(gameObject, "使用资质丹直接增加资质经验", 0, 0, 100, 30);
        lblTips.transform.localPosition = new Vector3(65, -262);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.gameObject.name = "tips";
        //进度条
        petAddProgress = UICreate.createProgressBar(myContent);
        petAddProgress.setLocation(-245, -38);
        petAddProgress.styleName = "ProgressBarGreen";
        petAddProgress.setSize(490, 26);
        // The bar starts empty with no text until SetData supplies real values.
        petAddProgress.setMax(0);
        petAddProgress.setValue(0);
        petAddProgress.setText("");
        petAddProgress.name = "petAddProgress";
        //货币
        moneyGroup = UICreate.createGameObject(gameObject, 445, -261);
        moneyGroup.gameObject.name = "moneyGroup";
        spriteMoneyIcon = UICreate.createUISprite(moneyGroup, "money_3", -48, 0);
        lblMoney = UICreate.createYellowLabel(moneyGroup, "", 0, 0, 100, 30);
        lblMoney.name = "bindGoldText";
        lblMoney.pivot = UIWidget.Pivot.Left;
        lblMoney.transform.localPosition = new Vector3(-24, -2, 0);
        lblMoney.effectStyle = UILabel.Effect.None;
        // Turns off the PetFuse effect while this window is open; destroy turns it back on.
        if(PetFuse.instance != null) PetFuse.instance.SetEffectActive(false);

        // Sent last, so every widget SetData writes to already exists.
        AppFacade.getInstance().SendNotification("sFuseAdd", petId);
        

    }
    /// <summary>
    /// 通知
    /// </summary>
    /// <param name="vo">Vo.</param>
    public void SetData(Proto.Proto51400522 vo)
    {
        // One config entry per slot. count and price are config strings parsed with
        // Convert.ToInt32, which throws on a non-numeric value.
        for (int i = 0; i < 3; i++)
        {
            object itu = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), "fuseTool."+i);
            FuseItemVO myMountVO = new FuseItemVO();
            myMountVO.id = JsonUtil.getString(itu, "id");
            myMountVO.bind = ToolUtil.UN_BIND;
            myMountVO.posID = i;
            // Captures the static petId as it is when the data arrives.
            myMountVO.petId = petId;
            myMountVO.exp = JsonUtil.getString(itu, "exp");
            myMountVO.count = Convert.ToInt32(JsonUtil.getString(itu, "count"));
            myMountVO.price = Convert.ToInt32(JsonUtil.getString(itu, "price"));

            PetFuseAddItem vv = itemList[i];
            vv.SetData(myMountVO);
        }
        // Gold is read only here, so the label shows the amount at the last SetData.
        lblMoney.text = PlayerData.getInstance().data.moneyData.gold.ToString();
        // The max is set before the value; with combine_value 40 and total_value 100 the bar is
        // 40% full and reads "40/100".
        petAddProgress.setMax(vo.total_value);
        petAddProgress.setValue(vo.combine_value);
        petAddProgress.setText(vo.combine_value + "/" + vo.total_value);
    }
    /// <summary>
    /// Clears both statics so the next open starts with no instance and petId 0, and restores the
    /// PetFuse effect hidden in OnStart.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        instance = null;
        petId = 0;
        if (PetFuse.instance != null) PetFuse.instance.SetEffectActive(true);
    }

}
