/*
 * Builds and runs the love-gift window. OnStart builds the UI, sends sLoveGiftInfo and registers
 * LoveGiftMediator, which later passes each info reply to setData. setData refreshes the progress
 * text, the button, and up to five reward slots with their glow effects, and it keeps isCanDraw
 * for the draw click. destroy removes the mediator before tearing down the window.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class LoveGiftWindow : Window {
    SimpleBg bg;
    private CustomInlayButton closeBtn;
    List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    List<ToolImage> imageList = new List<ToolImage>();
    List<UIAtlasSimpleBg> girdList = new List<UIAtlasSimpleBg>();
    private CustomInlayButton btnDrawAward;
    private UILabel lblTips;
    private UILabel lblProgress;
    private UILabel lblRule;

    protected override void OnStart() {
        initUI();

        // The request goes out before the mediator is registered. This relies on the network reply
        // arriving later, since only the mediator forwards it to setData.
        AppFacade.getInstance().SendNotification("sLoveGiftInfo");
        AppFacade.getInstance().RegisterMediator(new LoveGiftMediator(this));

        this.setSize(978, 510);
    }

    private void initUI() {
        // The base background and close button are hidden and replaced by this window's own close
        // button and image.
        base.bg.gameObject.SetActive(false);
        base.closeBtn.gameObject.SetActive(false);

        closeBtn = UICreate.createCustomInlayButton(content, "closeButton", "closeButton", "close_press", "", 838, -145, new UIEventListener.VoidDelegate(this.OnCloseClick), "MyUISettings");
        closeBtn.setDepth(10);

        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/loveGift.png"), 406, -328, 0, 0);
        lblTips = UICreate.createLabel(content, "", 417, -255, 100, 30, 20);
        lblTips.depth = 1;
        lblTips.pivot = UIWidget.Pivot.Right;
        lblTips.transform.localPosition = new Vector3(602, -264);
        lblTips.applyGradient = true;
        // Hex channels are divided by 255 because Color takes values in the 0 to 1 range.
        lblTips.gradientTop = new Color(0xfa / 255f, 0xf9 / 255f, 0xdd / 255f);
        lblTips.gradientBottom = new Color(0xc2 / 255f, 0xeb / 255f, 0x78 / 255f);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblTips.SetDimensions(47, 24);

        lblProgress = UICreate.createLabel(content, "[00ff00]当前充值额度："+"[-]", 268, -417, 100, 30, 20);
        lblProgress.pivot = UIWidget.Pivot.Right;
        lblProgress.transform.localPosition = new Vector3(500, -417);

        lblRule = UICreate.createLabel(content, LanUtil.getValue(107512), 680, -417, 100, 30, 20);
        lblRule.color = Color.yellow;
        // Labels have no collider of their own. This 150 by 40 box, shifted 50 to the right, makes
        // the rule text clickable.
        BoxCollider boxCollider = lblRule.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(150, 40);
        boxCollider.center = new Vector3(50, 0);
        UIEventListener.Get(boxCollider.gameObject).onClick = showRule;

        btnDrawAward = UICreate.createCustomInlayButton(content, "Button_pressedImage", "Button_pressedImage", "Button_pressedImage", "Button_pressedImage", 583, -417, new UIEventListener.VoidDelegate(this.onDrawClick), "MyUISettings", false);
        btnDrawAward.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawAward.setSize(115, 55);
        btnDrawAward.name = "btnDrawAward";
        btnDrawAward.fontSize = 24;
        btnDrawAward.setText(LanUtil.getValue(100905), true);
        btnDrawAward.setTextlabelPosition(Vector3.zero);
        btnDrawAward.setDepth(1);
        btnDrawAward.GetComponent<UISprite>().enabled = true;

        // Five hidden slots made once; setData shows as many as the reply lists, and slots beyond
        // that are hidden again.
        for (int i = 0; i < 5; i++) {
            ToolImage tool = UICreate.create<ToolImage>(content, 0, 0, 0);
            tool.name = "itemImage" + i.ToString("D2");
            tool.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            tool.setLocation(414 + i * 84.75f, -335, 0);
            tool.ShowSingleGrid = false;
            tool.cellType = CellType.Cell_Prop;
            tool.setPackImageDepth(2);
            tool.gameObject.SetActive(false);
            imageList.Add(tool);
        }
    }

    void showRule(GameObject go) {
        TipsPanel.getInstance().ShowWindow("1.首充达成后开启爱心礼包功能，首充金额不计入礼包的充值额度中。\n2.激活一档礼包后，充值额度会被清空，不计入下一档礼包的充值额度中。", "", 350, 230, 20);
    }

    private void onDrawClick(GameObject go) {
        // isCanDraw stays false until the first reply arrives, so an earlier click opens the pay
        // window instead of drawing.
        if (isCanDraw)
            AppFacade.getInstance().SendNotification("sDrawLoveGift");
        else
            AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("PayWindow"));
    }

    private void OnCloseClick(GameObject go) {
        destroy();
    }

    public override void destroy() {
        // Removing the mediator stops later replies and gold updates from reaching this destroyed
        // window.
        AppFacade.getInstance().RemoveMediator(LoveGiftMediator.NAME);
        base.destroy();
    }

    List<UIEffect> effectlist=new List<UIEffect>();
    private bool isCanDraw = false;
    internal void setData(Proto.Proto51401806 data) {
        // With cur_value 300 and target_value 500, the player cannot draw and sees a red
        // "300/500". With cur_value 500 the text turns green and drawing is allowed.
        isCanDraw = data.cur_value >= data.target_value;
        string br=data.cur_value >= data.target_value ? "[00ff00]":"[ff0000]";
        lblProgress.text = "[00ff00]当前充值额度：" + "[-]"+br+data.cur_value+"/"+data.target_value+"[-]";
        lblTips.text = "" + data.target_value;
        btnDrawAward.setText(isCanDraw ? LanUtil.getValue(100105) : LanUtil.getValue(100905), false);
        btnDrawAward.GetComponent<UISprite>().enabled = true;
        // A target_value of 0 is shown as the top tier: fixed text, a wider button and a hidden
        // sprite.
        if (data.target_value == 0) {
            btnDrawAward.setText("已达最高档", false);
            btnDrawAward.setSize(160,55);
            btnDrawAward.GetComponent<UISprite>().enabled = false;
        }

        // effectlist owns the glows from the previous call. They are destroyed before new ones are
        // made, so repeated replies do not stack effects.
        foreach (UIEffect effect in effectlist) {
           Destroy(effect.gameObject); 
        }
        effectlist.Clear();
        // Slots past the reply's item count are hidden. For example, 3 items hide slots 3 and 4.
        for (int i = data.tipsItem.Count; i < imageList.Count; i++) {
            imageList[i].gameObject.SetActive(false);
        }
        // Shows at most five items, because only five slots exist.
        for (int i = 0; i < 5 && i < data.tipsItem.Count; i++) {
            Proto.TipsItem item = data.tipsItem[i];
            ToolVO vo = MoreUtil.getVoById(item.id.ToString());
            vo.counts = item.amount;
            vo.bind = item.extra_1;
            vo.vipType = item.vip_type;
            if (item.is_special == 1) {
                UIEffect effect=UICreate.createEffect(imageList[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0, null);
                effectlist.Add(effect);
            }
            imageList[i].Value = vo;
            imageList[i].gameObject.SetActive(true);
        }
    }
    internal void refreshData() {
        AppFacade.getInstance().SendNotification("sLoveGiftInfo");
    }
}
