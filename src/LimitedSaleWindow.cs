/*
 * Shows the limited sale activity: an image background, the sale text, the recharged total, reward
 * items in a drag list, a countdown and a draw or recharge button. On start it requests the
 * activity data with argument 6 and registers LimitedSaleMediator, which passes the reply to
 * setData. setData fills the labels and list from the first reward entry and starts a repeating
 * timer whose tick counts down by one on each call. destroy removes the mediator and the timer
 * before the base cleanup.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LimitedSaleWindow : Window
{
    private SimpleBg bg;
    private CustomInlayButton closeBtn;
    private Button btnDrawAward;
    private UILabel lblTips;
    private UILabel lblProgress;
    private UILabel lblLeftTime;

    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private List<ToolImage> imageList = new List<ToolImage>();
    private List<UIAtlasSimpleBg> girdList = new List<UIAtlasSimpleBg>();
    private List<UIEffect> effectlist = new List<UIEffect>();

    private DragList dragList;
    bool isCanDraw;

    static LimitedSaleWindow instance;
    
    int count;

    Proto.PActTypeItem data;

    /// <summary>
    /// Creates a GameObject with the component when none exists; OnStart also sets instance, so a
    /// window created some other way becomes the shared one.
    /// </summary>
    public static LimitedSaleWindow getInstance()
    {
        if (instance == null)
        {
            instance = new GameObject() { name = "limitedSale" }.AddComponent<LimitedSaleWindow>();
        }
        return instance;
    }

    protected override void OnStart()
    {
        instance = this;
        initUI();
        AppFacade.getInstance().SendNotification("sGetActivityPanelInfo", 6);
        AppFacade.getInstance().RegisterMediator(new LimitedSaleMediator(this));
        setSize(978, 510);
    }

    private void initUI()
    {
        // The base window's own background and close button are hidden and replaced by the image
        // background and the repositioned close button created here.
        base.bg.gameObject.SetActive(false);
        base.closeBtn.gameObject.SetActive(false);

        closeBtn = UICreate.createCustomInlayButton(content, "closeButton", "closeButton", "closeButton", "", 815, -142, OnCloseClick);
        closeBtn.setDepth(10);

        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/LimitedSale.png"), 492, -289, 0, 0, 0);

        lblTips = UICreate.createLabel(content, "", 430, -210, 100, 30, 20);
        lblTips.depth = 1;
        lblTips.applyGradient = true;
        lblTips.gradientTop = new Color(250f / 255, 249f / 255, 221f / 255);
        lblTips.gradientBottom = new Color(194f / 255, 235f / 255, 120f / 255);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblTips.SetDimensions(397, 48);

        lblProgress = UICreate.createLabel(content, "", 660, -370, 100, 30, 20);
        lblProgress.transform.localPosition = new Vector3(660, -370);
        lblProgress.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblProgress.SetDimensions(169, 20);

        lblLeftTime = UICreate.createLabel(content, "", 360, -370, 100, 30, 20);
        lblLeftTime.color = Color.red;

        btnDrawAward = UICreate.createButton(content, "", 583, -370, 124, 60, 24);
        btnDrawAward.effectStyle(UILabel.Effect.None, Color.white);
        btnDrawAward.name = "btnDrawAward";
        btnDrawAward.onClick = onDrawClick;
        btnDrawAward.setDepth(1);
        btnDrawAward.styleName = "Button4";
        dragList = new DragList(content, new Vector4(170, -2, 422, 86), DragList.Vertical, "dragList");
        dragList.setCell<LimitedSaleListItem>(85, 85, 1, 1, 0, 0);
        dragList.setLocation(430, -286 , 0);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;
        dragList.autoShowAndHideEffect(40, 40, 0);
    }

    void showRule(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow("", "", 350, 230, 20);
    }

    void onDrawClick(GameObject go)
    {
        // The flag chooses between claiming with the current data's act_index and opening the pay
        // window; data must have been set by setData first.
        if (ServingActivityUtil.limitedSaleAward)
            AppFacade.getInstance().SendNotification("sDrawLimitedSale", data.act_index);
        else
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
    }

    void OnCloseClick(GameObject go)
    {
        destroy();
    }

    public override void destroy()
    {
        // Removing tick here stops the timer from writing to the label after the window is gone.
        AppFacade.getInstance().RemoveMediator(LimitedSaleMediator.NAME);
        FrameTimerManager.getInstance("default").remove(tick);
        base.destroy();
    }

    internal void refreshData()
    {

    }

    internal void setData(PActTypeItem data)
    {
        this.data = data;
        setData();
    }

    void setData()
    {
        lblProgress.text = "[00ff00]已充值元宝：" + data.sub_value + "[-]";
        // content is a format string whose placeholder gets the first condition of the first
        // reward entry; only reward_info[0] is used.
        lblTips.text = String.Format(data.content, data.reward_info[0].cond[0]);
        btnDrawAward.setText(ServingActivityUtil.limitedSaleAward?LanUtil.getValue(100105):LanUtil.getValue(100905));
        foreach (UIEffect item in effectlist)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        effectlist.Clear();
        List<System.Object> listDta = new List<object>();
        for (int i = 0; i < data.reward_info[0].reward_set.Count; i++)
        {
            ProtoItem pBag = data.reward_info[0].reward_set[i];
            // Each reward becomes a ToolVO looked up by id, with amount and bind copied from the
            // item.
            ToolVO vo = MoreUtil.getVoById(pBag.id.ToString());
            vo.counts = pBag.amount;
            vo.bind = pBag.bind;
            listDta.Add(vo);
        }
        dragList.setListData(listDta);
        // Example: stop_tick 1000 and times 940 give count 60; the label shows 60 and count
        // becomes 59 for the first tick.
        count = data.stop_tick - data.times;
        lblLeftTime.text = "倒计时:" + TimeTransform.getInstance().transSeconds6(count--);
        // tick runs on the default frame timer with interval 30 and an unlimited repeat count
        // until it removes itself.
        FrameTimerManager.getInstance("default").add(30, int.MaxValue, tick, null);
    }

    void tick()
    {
        // From count 1: the label shows 1 and count becomes 0; the next call shows 0, count
        // becomes -1, the label switches to the ended text and the timer stops.
        lblLeftTime.text = "倒计时:" + TimeTransform.getInstance().transSeconds6(count--);
        if (count < 0)
        {
            lblLeftTime.text = "活动已结束";
            FrameTimerManager.getInstance("default").remove(tick);
        }
    }

}
