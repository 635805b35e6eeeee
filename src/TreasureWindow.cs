/*
 * Runs the treasure-chest draw window. OnStart reads the config, builds every widget in initUI,
 * registers a TreasureMediator for this window and then runs the newbie guide steps. initUI ends
 * by sending the panel-info, record and open notifications. setData and setRecord then fill the
 * cost labels and the draw history. The draw buttons turn clicks into draw notifications, and
 * destroy releases backgrounds, atlases and the mediator. Static fields (msg, the costs, freeDraw,
 * newMark, centerFrameEffect) hold state that static or outside code reads or writes without an
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class TreasureWindow : Window {

    public TreasureWindow(){}

    private const int LUCK_MAX	=	1000;
    private int t;

    private UILabel lblRecord;
    private UILabel lblCostOnce;
    private UILabel lblCostTenTimes;
    private UILabel lblCostFiftyTimes;
    private UILabel lblTips;
    private UILabel lblBtnOnce;
    private UILabel lblBtnTenTimes;
    private UILabel lblBtnFiftyTimes;

    private UILabel lblOwnGold;
    private UILabel lblOwnKey;
    private UILabel lblSendCopper1;
    private UILabel lblSendCopper10;
    private UILabel lblSendCopper50;

    private UISprite btnDrawOnce;
    private UISprite btnDrawTenTimes;
    private UISprite btnDrawFiftyTimes;
    private CustomInlayButton closeBtn;

    private UISprite moneyIcon;
    private UISprite rightMoneyIcon;
    private UISprite stockIcon;

    private UIAtlasSimpleBg preview;
    private UIAtlasSimpleBg tempWareh;
    private UIAtlasSimpleBg cutoffline;
    private UIAtlasSimpleBg centerFrame;

    private UIAtlasSimpleBg key;
    /// <summary>
    /// Static so the static showNewMark can reach it. It stays null until a window has built it.
    /// </summary>
    private static UIAtlasSimpleBg newMark;

    private UIAtlasSimpleBg chest;
    private UISprite moneyBg1;
    private UISprite moneyBg2;
    private UIAtlasSimpleBg title;
    private UIAtlasSimpleBg chestRecordBg;
    private UIAtlasSimpleBg chestRecord;
    private UIAtlasSimpleBg winBg;

    private Dictionary<string, object> config;
    /// <summary>
    /// Backgrounds that destroy calls Clean on. initEquips adds the edge grid backgrounds, and
    /// destroy adds the rest.
    /// </summary>
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    /// <summary>
    /// Twelve x,y pairs for the edge items, in item order. Indices 0–4 form the top row at y -108,
    /// 5 and 6 are the left and right ends at y -214, and 7–11 form the bottom row at y -322.
    /// </summary>
    private int[,] posArr =	new int[,]{{389,-108}, {510, -108}, {631, -108}, {752, -108},
                                  {873,-108}, {389, -214}, {873, -214}, {389,-322},
                                  {510,-322},{631,-322}, {752, -322}, {873, -322}};
    public static UIEffect centerFrameEffect;

    /// <summary>
    /// Config must be loaded before initUI, because initEquips reads its item lists. CheckNewbie
    /// runs after initUI because it points at btnDrawOnce and tempWareh.
    /// </summary>
    protected override void OnStart() {
        config = TreasureUtil.getConfig();

		initUI ();
		AppFacade.getInstance().RegisterMediator (new TreasureMediator (this));
		CheckNewbie ();

		moduleName = null;
		// The base background is hidden; winBg, created in initUI, is drawn instead.
		base.bg.gameObject.SetActive(false);
    }
	protected override void OnLaterStart() {
		base.OnLaterStart ();
	}

	/// <summary>
	/// curGuideStep is post-incremented, so each call handles one step and advances the counter.
	/// Step 0 highlights the draw-once button and sets itself as the callback so step 1 can run.
	/// Step 1 highlights the temporary warehouse and sets no callback, which ends the chain. Other
	/// step values only advance the counter.
	/// </summary>
	private void CheckNewbie(){
		if(NewBieUtil.IsGuiding()){
			switch(NewBieUtil.curGuideStep++){
			case 0:
				NewBieUtil.ShowGuiding(btnDrawOnce,null,1);
				NewBieUtil.callBack = CheckNewbie;
				break;
			case 1:
				NewBieUtil.ShowGuiding(tempWareh,null,1,0.01f);
				break;
			}
		}
	}
    /**
     * 初始化UI
     */
    private void initUI(){
        setSize(978,510);
        winBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("treasure", "bb1", "uiatlas"), 489, -255f,1063,557);
        // The base close button is hidden and replaced by an inlay button at depth 10, which goes
        // through OnCloseClick.
        base.closeBtn.gameObject.SetActive(false);
        closeBtn = UICreate.createCustomInlayButton(content,"closeButton", "closeButton", "closeButton", "", 957, -3, OnCloseClick,"MyUISettings");
        closeBtn.setDepth(10);

        //钥匙
        key = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("treasure", "mini_key", "uiatlas"), 638,-471f);
        key.depth = 1;

        //宝箱记录
        lblRecord = UICreate.createLabel(content, "", 70,-109,100,30);    
        lblRecord.name = "lblRecord";
        lblRecord.pivot = UIWidget.Pivot.TopLeft;
        lblRecord.overflowMethod = UILabel.Overflow.ClampContent;
        lblRecord.spacingY = 5;
        lblRecord.SetDimensions(231,245);
        lblRecord.effectStyle = UILabel.Effect.None;
        lblRecord.depth = 1;
        lblRecord.fontSize = 18;
        // With a TopLeft pivot the label extends right and down from its origin. The collider
        // center is therefore offset by half the width and minus half the height: 231×245 gives
        // (115.5, -122.5). The collider lets chatLinkEvent receive clicks on the record text.
        BoxCollider box = lblRecord.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(lblRecord.width,lblRecord.height);
        box.center = new Vector3(lblRecord.width/2f, lblRecord.height/-2f);
        lblRecord.gameObject.AddComponent<chatLinkEvent>().parent = lblRecord.gameObject;

        //文字提示
        lblTips = UICreate.createLabel(content, LanUtil.getValue(110054), 334,-471);
        lblTips.name = "lblTips";
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.color = Color.red;
        lblTips.depth = 2;

        //三个按钮
        btnDrawOnce = UICreate.createUISprite(content, "moneyBtn",424,-418,onDrawClick);
        btnDrawOnce.SetDimensions(183,66);
        btnDrawOnce.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawOnce.name = "btnDrawOnce";
        btnDrawOnce.depth = 1;
        lblBtnOnce = UICreate.createYellowLabel(btnDrawOnce.gameObject, LanUtil.getValue(110414),-64,9);
        lblBtnOnce.effectStyle = UILabel.Effect.None;
        lblBtnOnce.depth = 2;

        btnDrawTenTimes = UICreate.createUISprite(content, "moneyBtn", 629,-418,onDrawClick);
        btnDrawTenTimes.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawTenTimes.SetDimensions(183,66);
        btnDrawTenTimes.name = "btnDrawTenTimes";
        btnDrawTenTimes.depth = 1;
        lblBtnTenTimes = UICreate.createYellowLabel(btnDrawTenTimes.gameObject, LanUtil.getValue(110415), -64, 9);
        lblBtnTenTimes.effectStyle = UILabel.Effect.None;
        lblBtnTenTimes.depth = 2;

        btnDrawFiftyTimes = UICreate.createUISprite(content, "moneyBtn", 834,-418,onDrawClick);
        btnDrawFiftyTimes.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawFiftyTimes.SetDimensions(183,66);
        btnDrawFiftyTimes.name = "btnDrawFiftyTimes";
        btnDrawFiftyTimes.depth = 1;
        lblBtnFiftyTimes = UICreate.createYellowLabel(btnDrawFiftyTimes.gameObject, LanUtil.getValue(110416),-64,9);
        lblBtnFiftyTimes.effectStyle = UILabel.Effect.None;
        lblBtnFiftyTimes.depth = 2;

        // A right pivot at x 33 makes the price end at the same point whatever its digit count.
        // setData replaces the placeholder text.
        lblCostOnce = UICreate.createYellowLabel(btnDrawOnce.gameObject, "label", 0, 0);
        lblCostOnce.depth = 2;
        lblCostOnce.name = "lblCostOnce";
        lblCostOnce.effectStyle = UILabel.Effect.None;
        lblCostOnce.pivot = UIWidget.Pivot.Right;
        lblCostOnce.transform.localPosition = new Vector3(33f, 9f);

        lblCostTenTimes = UICreate.createYellowLabel(btnDrawTenTimes.gameObject, "label", 0, 0);
        lblCostTenTimes.depth = 2;
        lblCostTenTimes.name = "lblCostTenTimes";
        lblCostTenTimes.effectStyle = UILabel.Effect.None;
        lblCostTenTimes.pivot = UIWidget.Pivot.Right;
        lblCostTenTimes.transform.localPosition = new Vector3(33f, 9f);

        lblCostFiftyTimes = UICreate.createYellowLabel(btnDrawFiftyTimes.gameObject, "", 0, 0);
        lblCostFiftyTimes.depth = 2;
        lblCostFiftyTimes.name = "lblCostFiftyTimes";
        lblCostFiftyTimes.effectStyle = UILabel.Effect.None;
        lblCostFiftyTimes.pivot = UIWidget.Pivot.Right;
        lblCostFiftyTimes.transform.localPosition = new Vector3(33f, 9f);

        // Left empty here; setData fills these with the amount in index 1 of each cost array.
        lblSendCopper1 = UICreate.createYellowLabel(btnDrawOnce.gameObject,"", -63, -14,150);
        lblSendCopper1.depth = 3;
        lblSendCopper10 = UICreate.createYellowLabel(btnDrawTenTimes.gameObject, "", -63, -14, 150);
        lblSendCopper10.depth = 3;
        lblSendCopper50 = UICreate.createYellowLabel(btnDrawFiftyTimes.gameObject, "", -63, -14, 150);
        lblSendCopper50.depth = 3;
        lblOwnKey = UICreate.createLabel(content,"", 0, 0);
        lblOwnKey.name = "lblOwnKey";
        lblOwnKey.pivot = UIWidget.Pivot.Right;
        lblOwnKey.transform.localPosition = new Vector3(749f, -471);
        lblOwnKey.fontSize = 20;
        lblOwnKey.effectStyle = UILabel.Effect.None;

        lblOwnGold = UICreate.createLabel(content, "", 0, 0);
        lblOwnGold.name = "lblOwnGold";
        lblOwnGold.pivot = UIWidget.Pivot.Right;
        lblOwnGold.transform.localPosition = new Vector3(918f, -471);
        lblOwnGold.fontSize = 20;
        lblOwnGold.effectStyle = UILabel.Effect.None;

        // moneyIcon is reassigned four times. Only the last icon, beside the owned-gold label,
        // stays referenced by the field; the other three remain only in the hierarchy under their
        // buttons.
        moneyIcon = UICreate.createMoneyIcon(btnDrawTenTimes.gameObject, 3, 53, 13,-0.01f);
        moneyIcon.depth = 2;
        moneyIcon.name = "moneyIcon";
        moneyIcon = UICreate.createMoneyIcon(btnDrawFiftyTimes.gameObject, 3, 53, 13, -0.01f);
        moneyIcon.depth = 2;
        moneyIcon.name = "moneyIcon";
        moneyIcon = UICreate.createMoneyIcon(btnDrawOnce.gameObject, 3, 53, 13, -0.01f);
        moneyIcon.depth = 2;
        moneyIcon.name = "moneyIcon";
        moneyIcon = UICreate.createMoneyIcon(content.gameObject, 3, 795, -468,-0.01f);
        moneyIcon.depth = 2;
        moneyIcon.name = "moneyIcon";


        //预览
        preview = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "preview", "uiatlas"), 120, -475);
        preview.depth = 2;
        preview.gameObject.AddComponent<UIButtonScale>();
        BoxCollider col = preview.gameObject.AddComponent<BoxCollider>();
        col.size = new Vector3(84,80);
        // Opens the TreasurePreview module through the menuOpen notification.
        UIEventListener.Get(col.gameObject).onClick = (GameObject go) => {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TreasurePreview", 0, ModuleParam.ACTION_AUTO, null));
        };

        //暂存仓库
        tempWareh = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "temp_warehouse", "uiatlas"), 242, -475);
        tempWareh.depth = 2;
        tempWareh.gameObject.AddComponent<UIButtonScale>();
        // The badge is a child of tempWareh and starts hidden. It is shown when tipsStatue holds
        // key 1032 with a nonzero value; showNewMark can also toggle it later.
        newMark = UICreate.createUIAtlasSimpleBg(tempWareh.gameObject, UrlManager.ModuleAtlasPath("treasure", "new_mark", "uiatlas"), 19f, 22f);
        newMark.gameObject.SetActive(false);
        newMark.depth = 3;
        if (TipsIconVo.tipsStatue.ContainsKey(1032))
            showNewMark(TipsIconVo.tipsStatue[1032] != 0);
        col = tempWareh.gameObject.AddComponent<BoxCollider>();
        col.size = new Vector3(85,80);
        UIEventListener.Get(col.gameObject).onClick = (GameObject go) => {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TreasureStock", 0, ModuleParam.ACTION_AUTO, null));
        };

        cutoffline = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "cut_off_line", "uiatlas"),185, -404);
        cutoffline.depth = 2;

        centerFrame = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "center_frame", "uiatlas"),624, -262);
        centerFrame.depth = 1;
        // Kept in a static field, so code outside this instance can reach the center frame effect.
        centerFrameEffect = UICreate.createEffect(centerFrame.gameObject, UrlManager.ModelPath("GUI_CBK_LG", "effects"),0,0,0);

        chest = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "chest", "uiatlas"),623, -266,610,340);
        chest.depth = 0;
        //底板
        moneyBg1 = UICreate.createUISprite(imageContain, "defaultBaseboard14", 690, -520);
        moneyBg1.SetDimensions(151,29);
        moneyBg2 = UICreate.createUISprite(imageContain, "defaultBaseboard14", 850, -520);
        moneyBg2.SetDimensions(151,29);

        title = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "title", "uiatlas"), 503, -62.5f);
        chestRecordBg = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "bb2", "uiatlas"), 182, -312,262,437);
        chestRecord = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "chest_record", "uiatlas"), 179, -118);

        // The edge and center items are built before the requests go out. The three notifications
        // ask for panel info and records and announce that the window opened.
        initEquips();
        AppFacade.getInstance().SendNotification("sTreasurePanelInfo");
        AppFacade.getInstance().SendNotification("sTreasureRecord");
        AppFacade.getInstance().SendNotification("sOpenTreasure");
    }

    /**
     * 初始化物品
     */
    private void initEquips() {
        // Edge items stop at the shorter of the config list and the 12 positions. Extra entries
        // are ignored, and a shorter list leaves positions empty. Each item gets a small grid
        // background that is queued in cleanList.
        List<object> edgeList = JsonUtil.getMiniObject(config, "edgeItemList") as List<object>;
        List<object> centerList = JsonUtil.getMiniObject(config, "centerItemList") as List<object>;
        GameObject edgeItems = UICreate.createGameObject(content, -6, 0, 0);
        edgeItems.name = "edgeitems";
        for (int i = 0; i < edgeList.Count && i < posArr.GetLength(0); i++)
        {
            ToolImage info = UICreate.create<ToolImage>(edgeItems, 0, 0, 0);
            info.name = "itemImage" + i.ToString("D2");
            info.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            info.setLocation(posArr[i, 0], posArr[i, 1]);
            info.ShowSingleGrid = false;
            info.showItemCount = false;
            info.cellType = CellType.Cell_Prop;
            info.setPackImageDepth(2);
            object obj = edgeList[i];
            ToolVO bsvo = MoreUtil.getVoById(obj.ToString());
            info.Value = bsvo;
            UIAtlasSimpleBg itemBottom = UICreate.createUIAtlasSimpleBg(info.gameObject, UrlManager.ModuleAtlasPath("treasure", "small_grid", "uiatlas"));
            itemBottom.depth = 1;
            cleanList.Add(itemBottom);
        }
        GameObject centerItems = UICreate.createGameObject(content, 0, 0, 0);
        centerItems.name = "centeritems";
        for (int i = 0; i<3; i++ )
        {
            ToolImage info = UICreate.create<ToolImage>(centerItems, 0, 0, 0);
            info.name = "itemImage" + i.ToString("D2");
            info.setSize(75, 75);
            info.setLocation(518.5f + 105 * i, -213);
            info.showItemCount = false;
            info.usePackSize = false;
            info.cellType = CellType.Cell_Prop;
            info.setPackImageDepth(2);
            // Slots 0 and 1 show centerList[0] and [1], while slot 2 shows centerList[1 + career].
            // For example, career 2 reads index 3, so the list needs at least career + 2 entries.
            // The three slots sit at x 518.5, 623.5 and 728.5.
            int t = i == 2 ? i - 1 + PlayerData.getInstance().data.career : i;
            object obj = centerList[t];
            ToolVO bsvo = MoreUtil.getVoById(obj.ToString());
            info.Value = bsvo;
        }
    }

    /// <summary>
    /// When true, the next draw-once click sends sFreeDraw instead of sDrawOnce and clears the
    /// flag, so each set consumes one free draw.
    /// </summary>
    public static bool freeDraw = false;
    /// <summary>
    /// setMoneyLabel is scheduled by name, 0.1 seconds later, so renaming it would stop the
    /// owned-key and gold labels from refreshing. An unknown button name sends nothing, but the
    /// refresh still runs.
    /// </summary>
    private void onDrawClick(GameObject go) {
		ChestOpenWindow.inwindow = true;
        Invoke("setMoneyLabel",0.1f);
        switch (go.name) {
            case "btnDrawOnce":
                if (freeDraw) {
                    freeDraw = false;
                    AppFacade.getInstance().SendNotification("sFreeDraw");
                    return;
                }
                AppFacade.getInstance().SendNotification("sDrawOnce");
                break;
            case "btnDrawTenTimes":
                AppFacade.getInstance().SendNotification("sDrawTenTimes");
                break;
            case "btnDrawFiftyTimes":
                AppFacade.getInstance().SendNotification("sDrawFiftyTimes");
                break;
        }
    }

    private void OnCloseClick(GameObject go) {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Treasure", 0, ModuleParam.ACTION_CLOSE, null));
    }

    private void setMoneyLabel() {
        // The owned-key count is read from the pack entry for item id 204000004. Gold is read from
        // player data.
        lblOwnKey.text = PackListUtil.getInstance().getDragInfoVO("204000004").counts.ToString();
        lblOwnGold.text = PlayerData.getInstance().data.moneyData.gold.ToString();
    }

    public static Proto51400902 msg;
    public static int costOnce;
    public static int costTenTimes;
    public static int costFiftyTimes;
    /// <summary>
    /// Each cost array uses index 0 as the price shown on its button and index 1 as the amount
    /// formatted into text 110079, so each array needs at least two elements. The message is also
    /// kept in a static field for other readers.
    /// </summary>
    internal void setData(Proto51400902 msg) {
        TreasureWindow.msg = msg;
        lblCostOnce.text = msg.cost_one[0].ToString();
        lblCostTenTimes.text = msg.cost_ten[0].ToString();
        lblCostFiftyTimes.text = msg.cost_fifty[0].ToString();
        lblSendCopper1.text = string.Format(LanUtil.getValue(110079), msg.cost_one[1]);
        lblSendCopper10.text = string.Format(LanUtil.getValue(110079), msg.cost_ten[1]);
        lblSendCopper50.text = string.Format(LanUtil.getValue(110079), msg.cost_fifty[1]);
        setMoneyLabel();
    }

    /// <summary>
    /// 抽宝箱记录
    /// </summary>
    public void setRecord(List<ProtoDivineRecord> list) {
        lblRecord.text = "";
        string TL = "";
        list.Reverse();
        for (int i = 0; i < list.Count; i++)
        {
            string str = TreasureUtil.record(list[i], i);
            TL = LanUtil.StringProfile(TL,str);
        }
        lblRecord.text = TL;
    }

    /// <summary>
    /// Only the preview atlas texture is unloaded directly. The remaining backgrounds go into
    /// cleanList and are cleaned, skipping nulls. The list is cleared so a second call does not
    /// clean the edge backgrounds again. The treasure and firstCharge atlas resources are released
    /// and the mediator is removed before sCloseTreasure is sent. base.destroy runs last.
    /// </summary>
    public override void destroy() {
        if (preview != null && preview.atlas != null)
            Resources.UnloadAsset(preview.atlas.texture);
        if (this.btnDrawFiftyTimes != null) {
            this.btnDrawFiftyTimes = null;
        }
        if (this.btnDrawTenTimes != null) {
            this.btnDrawTenTimes = null;
        }
        cleanList.Add(chest);
        cleanList.Add(key);
        cleanList.Add(title);
        cleanList.Add(this.chestRecordBg);
        cleanList.Add(this.preview);
        cleanList.Add(this.tempWareh);
        cleanList.Add(this.cutoffline);
        cleanList.Add(this.centerFrame);
        cleanList.Add(newMark);

        moneyBg1 = null;
        moneyBg2 = null;
        for (int i = 0; i < this.cleanList.Count; i++) {
            if (this.cleanList[i] != null)
                this.cleanList[i].Clean();
        }
        this.cleanList.Clear();
        // Resets the flag that onDrawClick sets, since the window is closing.
        ChestOpenWindow.inwindow = false;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("firstCharge", "uiatlas"));

		AppFacade.getInstance().RemoveMediator("TreasureMediator");
        AppFacade.getInstance().SendNotification("sCloseTreasure");
        base.destroy();
    }
    /// <summary>
    /// Static, so callers without a window instance can toggle the warehouse badge. It does nothing
    /// while newMark is null.
    /// </summary>
    public static void showNewMark(bool show) {
        if (newMark != null)
            newMark.gameObject.SetActive(show);
    }
}
