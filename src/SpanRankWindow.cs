/*
 * Builds and drives the ranking window. OnStart lays out fixed widgets, registers its mediator and
 * asks for the activity details and for page 0 through notifications. The replies come in through
 * setActData, which starts a countdown that reschedules itself, and setPage, which fills the five
 * row cells and the pager. The page buttons only send requests; currPage and maxPage are taken
 * from each page reply, which then sets the labels and gray states. destroy must stop the
 * countdown callback and remove the mediator before the window is torn down.
 */
using Proto;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class SpanRankWindow:Window
{
    /// <summary>
    /// Used by the proxy as the request page size and here as the number of row cells, so each
    /// reply fits the visible rows; the cells are spaced 84 units apart, so changing it also moves
    /// the layout.
    /// </summary>
    public const int NUM_PER_PAGE = 5;

    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();
    private CustomInlayButton closeBtn;
    private UILabel lblTime;
    private UILabel lblTitle;
    private UILabel lblRecharge;
    private UILabel lblRanking;
    private UILabel lblPage;
    private UILabel lblRule;
    private UISprite title;
    private UISprite titleBg;
    private AtlasButton btnFirstPage;
    private AtlasButton btnPrePage;
    private AtlasButton btnNextPage;
    private AtlasButton btnLastPage;
    private CustomInlayButton btnRecharge;
    private List<SpanRankListCell> cellList = new List<SpanRankListCell> ();
    /// <summary>
    /// maxPage holds the server's page count and currPage a 0-based page index; for example, 3
    /// pages at index 1 show "2/3".
    /// </summary>
    private int maxPage = 0;
    private int currPage = 0;
    private ProtoTravelAct info;
    /// <summary>
    /// Seconds left until the activity stops and until the next daily point; setleftTick counts
    /// both down by one per call.
    /// </summary>
    private int leftTime;
    int dayLeft = 0;
    int count=0;
    protected override void OnStart ()
    {
        setBGStyle ("defaultBaseboard2");
        this.initUI ();
        AppFacade.getInstance ().RegisterMediator (new SpanRankMediator (this));
        AppFacade.getInstance ().SendNotification ("sSpanActivityInfo");
        // currPage is still 0 here, so the first request asks for the first page.
        AppFacade.getInstance ().SendNotification ("sSpanRankInfo", this.currPage);
        setSize (1000, 615);
    }

    protected override void OnLaterStart ()
    {
        base.OnLaterStart ();
        setLocation (-500, 294, -10);
    }

    void initUI ()
    {
        base.closeBtn.gameObject.SetActive (false);
        closeBtn = UICreate.createCustomInlayButton (content, "closeButton", "closeButton", "close_press", "", 1000, 41, OnCloseClick, "MyUISettings", true);
        closeBtn.setDepth (10);

        UIAtlasSimpleBg simpleBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("spanRank", "title_pillar", "uiatlas"), 
            500, -285, 966, 476);
        cleanList.Add (simpleBg);
        title = UICreate.createUISprite (content, "title", 500, 56);
        title.depth=1;
        UILabel titlteName = UICreate.createYellowLabel (content, LanUtil.getValue (111409), 432, 53, 100, 30);
        titlteName.fontSize = 26;
        titlteName.spacingX = 10;
        titlteName.depth = 2;
        simpleBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("spanRank", "top_bb", "uiatlas"), 500, -9, 964, 76);
        cleanList.Add (simpleBg);
        titleBg = UICreate.createUISprite (content, "titleBg7", 500, -75);
        titleBg.SetDimensions (972,33);
        titleBg.depth = 1;
        simpleBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("spanRank", "page_bg", "uiatlas"), 500, -536, 1, 1);
        cleanList.Add (simpleBg);
        // Four separator lines at y -178, -262, -346 and -430 sit between the five row cells
        // placed at -134, -218, -302, -386 and -470.
        for (int i=0; i<4; i++) {
            simpleBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("spanRank", "cutoff_line", "uiatlas"), 500, -178 - 84 * i, 900, 2);
            simpleBg.depth=2;
            cleanList.Add(simpleBg);
        }
        UISprite decorate=UICreate.createUISprite(content,"decorate",64,-64);
        lblTime = UICreate.createLabel (content, "", 41, -16, 100, 30);
        lblTime.effectStyle = UILabel.Effect.None;
        lblTime.depth = 1;
        lblTime.name = "lblTime";
        lblTime.spacingY = 10;
        lblTitle = UICreate.createLabel (content, LanUtil.getValue (111403), 49, -75, 100, 30);
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;
        lblTitle.name = "lblTitle";
        lblRecharge = UICreate.createLabel (content, "", 36, -538, 100, 30);
        lblRecharge.fontSize = 20;
        lblRecharge.effectStyle = UILabel.Effect.None;
        lblRecharge.color =new Color32(63, 41,5,255);
        lblRecharge.name = "lblRecharge";
        lblRanking = UICreate.createLabel (content, "", 208, -538, 100, 30);
        lblRanking.fontSize = 20;
        lblRanking.effectStyle = UILabel.Effect.None;
        lblRanking.color = new Color32(63, 41,5,255);
        lblRanking.name = "lblRanking";
        lblPage = UICreate.createLabel (content, "", 476, -538, 100, 30);
        lblPage.fontSize = 24;
        lblPage.effectStyle = UILabel.Effect.None;
        lblPage.depth = 1;
        lblPage.name = "lblPage";
        lblPage.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblPage.SetDimensions (51, 24);
        lblPage.alignment = NGUIText.Alignment.Center;
        lblRule = UICreate.CreateUnderlineLabel (content, LanUtil.getValue (111406), 875, -540, null, 100, 30);
        lblRule.fontSize = 24;
        lblRule.effectStyle = UILabel.Effect.None;
        lblRule.color =new Color32(63, 41,5,255);
        lblRule.name="lblRule";
        // The underlined rule label gets its own collider so it can be clicked; shifting the
        // center right by half the width makes the box span from the label's origin across its
        // full width.
        BoxCollider collider=lblRule.gameObject.AddComponent<BoxCollider>();
        collider.size=new Vector3(lblRule.width,lblRule.height);
        collider.center=new Vector3(lblRule.width/2,0);
        UIEventListener.Get(collider.gameObject).onClick=showRule;

        btnFirstPage = UICreate.createAtlasBtn (content, UrlManager.ModuleAtlasPath ("spanRank", "first_page", "uiatlas"), "", 380, -536, 37, 28);
        btnFirstPage.onClick = onBtnClick;
        this.btnFirstPage.name = "btnFirstPage";
        btnPrePage = UICreate.createAtlasBtn (content, UrlManager.ModuleAtlasPath ("spanRank", "pre_page", "uiatlas"), "", 440, -536, 26, 28);
        btnPrePage.onClick = onBtnClick;
        this.btnPrePage.name = "btnPrePage";
        btnNextPage = UICreate.createAtlasBtn (content, UrlManager.ModuleAtlasPath ("spanRank", "next_page", "uiatlas"), "", 560, -536, 26, 28);
        btnNextPage.onClick = onBtnClick;
        this.btnNextPage.name = "btnNextPage";
        btnLastPage = UICreate.createAtlasBtn (content, UrlManager.ModuleAtlasPath ("spanRank", "last_page", "uiatlas"), "", 620, -536, 38, 30);
        btnLastPage.onClick = onBtnClick;
        this.btnLastPage.name = "btnLastPage";
        btnRecharge = UICreate.createCustomInlayButton (this.content, "btnRecharge", "chargeBtn", "btn_select", "btn_enabled", 880, -12, onBtnClick, "firstCharge", false);
        btnRecharge.fontSize = 24;
        btnRecharge.setText (LanUtil.getValue (100905), true);
        btnRecharge.setTextlabelColor (Color.white);
        btnRecharge.setTextlabelPosition (Vector3.zero);
        btnRecharge.setDepth (1);

        for (int i=0; i<NUM_PER_PAGE; i++) {
            SpanRankListCell cell = UICreate.create<SpanRankListCell> (content, 60, -(134 + 84 * i));
            cell.name="SpanRankListCell_"+i;
            this.cellList.Add (cell);
        }
    }

    void showRule (GameObject go)
    {
        PopupUtil.getNewDepth();
        // info stays null until the activity reply has arrived, so clicks before then show
        // nothing.
        if (info == null)
            return;
        TipsPanel.getInstance().ShowWindow(info.desc, "", 350, 230, 20, 0, 0, true);
    }

    void onBtnClick (GameObject go)
    {
        // Buttons are told apart by the GameObject names set in initUI, so renaming one there
        // stops its case here from matching.
        switch (go.name) {
        case "btnFirstPage":
            currPage = 0;
            AppFacade.getInstance ().SendNotification ("sSpanRankInfo", currPage);
            break;
        case "btnPrePage":
            // The local change is provisional: setPage overwrites currPage with pre_page when the
            // reply arrives, so the reply decides which page is shown.
            AppFacade.getInstance ().SendNotification ("sSpanRankInfo",currPage - 1);
            if (currPage > 0)
                currPage--;
            break;
        case "btnNextPage":
            AppFacade.getInstance ().SendNotification ("sSpanRankInfo", currPage + 1);
            if (currPage < maxPage)
                currPage++;
            break;
        case "btnLastPage":
            // The last index is maxPage - 1; with 4 pages this requests index 3.
            currPage = maxPage - 1;
            AppFacade.getInstance ().SendNotification ("sSpanRankInfo", currPage);
            break;
        case "btnRecharge":
            AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("PayWindow", 0, ModuleParam.ACTION_AUTO));
            break;
        }
    }

    void setBtnGray ()
    {
        // Gray states follow the 0-based index: with 3 pages, index 0 grays first and previous,
        // and index 2 grays next and last; with one page all four are gray.
        btnFirstPage.SetBtnGray (currPage <= 0);
        btnPrePage.SetBtnGray (currPage <= 0);
        btnNextPage.SetBtnGray (currPage >= maxPage - 1);
        btnLastPage.SetBtnGray (currPage >= maxPage - 1);
    }

    private void OnCloseClick (GameObject go)
    {
        AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("SpanRank",0,ModuleParam.ACTION_CLOSE));
    }

    override public void destroy ()
    {
        // The countdown reschedules itself, so it is removed here; otherwise it would keep firing
        // and writing to lblTime after the window is gone.
        FrameTimerManager.getInstance().remove(setleftTick);
        AppFacade.getInstance ().RemoveMediator (SpanRankMediator.NAME);
        base.destroy ();
        SpanRankListCell.dragListDepth=-1;
    }

    internal void setPage (Proto50100041 msg)
    {
        this.maxPage = msg.total_page;
        this.currPage = msg.pre_page;
        lblPage.text = (currPage + 1) + "/" + maxPage;
        setBtnGray ();
        lblRecharge.text = LanUtil.getValue(111404)+ msg.self.value;
        // Rank 0 is shown as a separate text instead of as a number.
        lblRanking.text = LanUtil.getValue (111405) + (msg.self.rank != 0 ? msg.self.rank.ToString () : LanUtil.getValue (111408));
        // Cells past the reply's row count are hidden, so a short last page shows only its rows;
        // each row also receives the activity info, which is null if the activity reply has not
        // yet arrived.
        for (int i=0; i<cellList.Count; i++) {
            if (i < msg.rank_info.Count) {
                cellList [i].setData (msg.rank_info [i], info);
                cellList [i].gameObject.SetActive (true);
            } else
                cellList [i].gameObject.SetActive (false);
        }
    }

    internal void setActData (Proto50100042 msg)
    {
        info = msg.info;
        // Both values are seconds measured from the server tick; for example, tick%86400 = 3600
        // gives 82800, then (82800+57600)%86400 = 54000 for dayLeft.
        leftTime=info.stop_tick-msg.tick;
        dayLeft=86400-msg.tick%86400;
        dayLeft=(dayLeft+57600)%86400;
        setleftTick();
    }

    private void setleftTick() {
        string actTime=leftTime>0?"[ff0000]"+TimeTransform.getInstance().transSeconds11(leftTime)+"[-]":"[ff0000]活动已结束[-]";
        // The daily line formats dayLeft+57600 as a clock time; when fewer seconds remain in the
        // activity than until the daily point, the check below replaces it with a fixed red
        // message.
        string dayTime=leftTime>0?"[00ff00]"+TimeTransform.getInstance().transSeconds13(dayLeft+57600,"HH时mm分ss秒"):"[ff0000]活动已结束";
        if(leftTime<dayLeft)
            dayTime="[ff0000]无下次奖励";
        lblTime.text = LanUtil.getValue (111400) + "[00ff00]"+ TimeTransform.getInstance().transSeconds13(info.start_tick,"MM月dd日HH:mm")+"-"+TimeTransform.getInstance().transSeconds13(info.stop_tick,"MM月dd日HH:mm")+"[-]    "
            +LanUtil.getValue(111401)+dayTime+"[-]\n"
            +LanUtil.getValue(111402)+actTime;
        // Both counters drop by one per call, so the displayed times move by one second each time
        // the timer fires.
        dayLeft--;
        leftTime--;
        // The timer manager keeps every entry added, so the last one is removed before the callback
        // is added again; the repeat count is effectively unlimited.
        FrameTimerManager.getInstance().remove(setleftTick);
        FrameTimerManager.getInstance().add(30,int.MaxValue,setleftTick);
        // The call that first shows the ended text (leftTime 0) decrements it to -1 and removes
        // the timer, so that text stays.
        if(leftTime<0)
            FrameTimerManager.getInstance().remove(setleftTick);
    }
}
