/*
 * Shows a bind-gift panel with its own close button, a background image, a bind-phone button and a
 * reward list. OnStart builds the UI, sends the gift-info request and registers the mediator. The
 * mediator passes the reply to setData, which rebuilds the reward list from the proto items. The
 * button calls the SDK's phone binding, and closing goes through destroy so the mediator is
 * removed.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class BindGiftWindow : Window
{
    List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    List<ToolImage> imageList = new List<ToolImage>();
    private List<UIEffect> effectlist = new List<UIEffect>();

   
    private SimpleBg bg;
    private CustomInlayButton closeBtn;
    private Button btnDrawAward;
    private DragList finalAwards;
    private UILabel lblRule;
    public string strBind = "false";

    protected override void OnStart()
    {
        initUI();
        AppFacade.getInstance().SendNotification("sBindGiftInfo");
        AppFacade.getInstance().RegisterMediator(new BindGiftMediator(this));
        setSize(978, 510);
        
    }
    private void initUI()
    {

        // Hides the base window's default bg and closeBtn objects; this window uses its own close button
        // instead.
        base.bg.gameObject.SetActive(false);
        base.closeBtn.gameObject.SetActive(false);
        closeBtn = UICreate.createCustomInlayButton(this.content, "closeBtn", "closeButton", "closeButton", "",855, -165, OnCloseClick, "MyUISettings");
        closeBtn.setDepth(10);
        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/bindGift.png"), 507, -316, 0, 0);
        btnDrawAward = UICreate.createButton(this.content, "绑定手机", 620, -415, 125, 60, 24);
        btnDrawAward.styleName = "Button4";
        btnDrawAward.onClick = onDrawClick;
        btnDrawAward.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawAward.setSize(125, 60);
        btnDrawAward.name = "btnDrawAward";
        btnDrawAward.setDepth(1);

        // The reward list is parented to gameObject and takes a fresh popup depth so it draws
        // above the window content.
        finalAwards = new DragList(gameObject, new Vector4(217, 0, 443, 84), DragList.Vertical, "dragList");
        finalAwards.setCell<SpanRankListItem>(90, 90, 1,1,38,0);
        finalAwards.setLocation(400, -356, 0);
        finalAwards.isHorizontalPage = false;
        finalAwards.setBarVisible(false);
        finalAwards.depth = PopupUtil.getNewDepth();
        finalAwards.autoShowAndHideEffect(50, 40, 0);
    }

    private void showRule(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow("1.首充达成后开启爱心礼包功能，首充金额不计入礼包的充值额度中。\n"
                                         + "2.激活一档礼包后，充值额度会被清空，不计入下一档礼包的充值额度中。"
                                        , "", 350, 230, 20, 0, 0, true);
    }

    private void onDrawClick(GameObject go)
    {
        SDKInterface.bindPhone();
    }
    private void OnCloseClick(GameObject go)
    {
        this.destroy();
    }
    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator(BindGiftMediator.NAME);
        base.destroy();
    }
    internal void setData(Proto50100091 data)
    {
        // Effects from an earlier setData are destroyed and the list cleared before rebuilding.
        foreach (UIEffect current in this.effectlist)
        {
            UnityEngine.Object.Destroy(current.gameObject);
        }
        this.effectlist.Clear();
        List<object> items = new List<object>();

        for (int i = 0; i < data.items.Count; i++)
        {
            Proto.ProtoItem protoItem = data.items[i];
            ToolVO toolVO = new ToolVO();
            toolVO.id = protoItem.id.ToString();
            // PackVo replaces the ToolVO built above with one made from the id; index, amount and
            // bind are then copied from the proto item.
            toolVO = MoreUtil.PackVo(toolVO.id);
            toolVO.index = protoItem.index;
            toolVO.counts = protoItem.amount;
            toolVO.bind = protoItem.bind;
            items.Add(toolVO);
        }
        finalAwards.setListData(items);
    }
}
