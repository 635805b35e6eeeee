/*
 * Shows the ranking tab. It has labels for the player's own standing, a fixed list of division
 * names, a paged scrolling ranking list, and an underlined link that opens the history window.
 * init builds the UI once and requests the first ranking page and the history. Server replies come
 * back through ISetData.setData, which either stores the history message or replaces or extends
 * the ranking rows. Scrolling to the end calls newDataCallBack, which requests the next page. The
 * current type and page live in shared static fields on SpanLadderUtil.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class SLRankingPanel : MonoBehaviour, ISetData,ITabbed
{
    private bool isCreate = false;
    private UILabel lblHistory;
    private UILabel lblRanking;
    private UILabel lblDivision;
    private UILabel lblScore;
    private UILabel lblJoin;
    private UILabel lblWinRate;
    private UILabel lblSeason;
    private UILabel lblRankingTitle;
    private UILabel lblNoRanking;
    private Proto50102001 msg;
    private Proto50102006 historyMsg;

    private DragList divisionList;
    private DragList rankingList;

    /// <summary>
    /// Only the first call builds the children and sends requests. Every call refreshes the summary
    /// labels from the last ranking message.
    /// </summary>
    public void init()
    {
        if (!this.isCreate)
        {
            this.createChildren();
            this.isCreate = true;
            Hashtable data = new Hashtable();
            // The chained assignment resets the shared type and page and puts those same values
            // into the request.
            data["type"] = SpanLadderUtil.currType = 0;
            data["page"] = SpanLadderUtil.currPage = 0;
            AppFacade.getInstance().SendNotification("sSpanLadderRanking", data);
            // The history request carries no payload; its reply arrives as a Proto50102006.
            AppFacade.getInstance().SendNotification("sSpanLadderHistory");
        }
        this.setLabel();
    }

    protected void createChildren()
    {
        this.lblHistory = UICreate.CreateUnderlineLabel(this.gameObject, LanUtil.getValue(112312), 837, -430, this.showHistory, 100, 30, 20);
        this.lblHistory.name = "lblHistory";
        this.lblHistory.effectStyle = UILabel.Effect.Shadow;
        this.lblHistory.depth = 1;
        this.lblHistory.color = Color.green;

        this.lblRanking = UICreate.createLabel(this.gameObject, "", 8, -430, 100, 30, 20);
        this.lblRanking.name = "lblRanking";
        this.lblRanking.effectStyle = UILabel.Effect.Shadow;
        this.lblRanking.depth = 1;

        this.lblDivision = UICreate.createLabel(this.gameObject, "", 166, -430, 100, 30, 20);
        this.lblDivision.name = "lblDivision";
        this.lblDivision.effectStyle = UILabel.Effect.Shadow;
        this.lblDivision.depth = 1;

        this.lblScore = UICreate.createLabel(this.gameObject, "", 399, -430, 100, 30, 20);
        this.lblScore.name = "lblScore";
        this.lblScore.effectStyle = UILabel.Effect.Shadow;
        this.lblScore.depth = 1;

        this.lblJoin = UICreate.createLabel(this.gameObject, "", 530, -430, 100, 30, 20);
        this.lblJoin.name = "lblJoin";
        this.lblJoin.effectStyle = UILabel.Effect.Shadow;
        this.lblJoin.depth = 1;

        this.lblWinRate = UICreate.createLabel(this.gameObject, "", 664, -430, 100, 30, 20);
        this.lblWinRate.name = "lblWinRate";
        this.lblWinRate.effectStyle = UILabel.Effect.Shadow;
        this.lblWinRate.depth = 1;

        this.lblSeason = UICreate.createLabel(this.gameObject, "", 25, -36, 100, 30, 20);
        this.lblSeason.name = "lblSeason";
        this.lblSeason.effectStyle = UILabel.Effect.None;
        this.lblSeason.depth = 1;

        this.lblRankingTitle = UICreate.createLabel(this.gameObject, LanUtil.getValue(112313), 180, -36, 100, 30, 20);
        this.lblRankingTitle.name = "lblRankingTitle";
        this.lblRankingTitle.effectStyle = UILabel.Effect.None;
        this.lblRankingTitle.depth = 1;
        this.lblRankingTitle.fontSize = 24;

        this.lblNoRanking = UICreate.createLabel(this.gameObject, LanUtil.getValue(112353), 400, -215, 100, 30, 20);
        this.lblNoRanking.name = "lblNoRanking";
        this.lblNoRanking.effectStyle = UILabel.Effect.None;
        this.lblNoRanking.depth = 1;
        this.lblNoRanking.fontSize = 30;
        this.lblNoRanking.color = Color.red;
        this.lblNoRanking.gameObject.SetActive(false);

        // divisionBg
        UISprite divisionBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 63f, -208f);
        divisionBg.SetDimensions(126, 386);

        // rankingBg
        UISprite rankingBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 530f, -208f);
        rankingBg.SetDimensions(785, 386);

        // dledgedBg 上
        var topBg = UICreate.createUISprite(this.gameObject, "titleBg1", 62f, -35f);
        topBg.SetDimensions(125, 32);

        // dledgedBg 上
        var topBg1 = UICreate.createUISprite(this.gameObject, "titleBg1", 529f, -35f);
        topBg1.SetDimensions(760, 32);

        // 排位段位
        {
            this.divisionList = new DragList(
                this.gameObject,
                new Vector4(0, -146, 144, 338),
                DragList.Horizontal,
                "dragList");
            this.divisionList.setCell<SLDivisionListCell>(53, 120, 1, 1, 0, 0);
            this.divisionList.setLocation(63, -83);
            this.divisionList.isHorizontalPage = false;
            this.divisionList.setBarVisible(false);
            this.divisionList.depth = PopupUtil.getNewDepth();

            int rankKey = 112314;
            // Division names come from one localized string split on commas, one row per piece, so
            // "a,b,c" gives three rows.
            List<object> rankArr = LanUtil.getValue(rankKey).Split(',').ToList<object>();
            this.divisionList.setListData(rankArr);
        }
        {
            // 排行榜
            this.rankingList = new DragList(
                this.gameObject,
                new Vector4(315, -150, 765, 340),
                DragList.Horizontal,
                "dragList");
            this.rankingList.setCell<SLRankingListCell>(40, 765, 1, 7, 320, 0);
            this.rankingList.setLocation(215, -74);

            this.rankingList.isHorizontalPage = false;
            this.rankingList.setBarVisible(false);
            // With next-data loading on, the list calls newDataCallBack when more rows are wanted.
            this.rankingList.isNeedToLoadNextData = true;
            this.rankingList.autoRefreshNextPageCallBack = this.newDataCallBack;
            this.rankingList.depth = PopupUtil.getNewDepth();
        }
    }

    private void newDataCallBack()
    {
        Hashtable data = new Hashtable();
        data["type"] = SpanLadderUtil.currType;
        // The shared page is incremented before sending. After a page-1 reply resets it to 0, the
        // first callback requests page 1 and the next requests page 2.
        data["page"] = SpanLadderUtil.currPage = SpanLadderUtil.currPage + 1;
        AppFacade.getInstance().SendNotification("sSpanLadderRanking", data);
    }

    private void showHistory(GameObject go)
    {
        // This passes the last history message. If none has arrived, the window receives null and
        // shows its no-data text.
        SLHistoryWindow.getInstance().showWindow(this.historyMsg);
    }

    // 面板类 收到数据的 转发接口
    void ISetData.setData(object data)
    {
        // Messages of any other type are ignored.
        if (data is Proto50102006)
        {
            this.historyMsg = data as Proto50102006;
        }
        else if (data is Proto50102001)
        {
            this.msg = data as Proto50102001;
            // The label is created only in createChildren, so the check covers a reply that
            // arrives before init.
            if (this.lblNoRanking != null)
            {
                // The empty-ranking text shows only when the first page has no rows. Any other
                // reply hides it.
                this.lblNoRanking.gameObject.SetActive(this.msg.rank.Count == 0 && this.msg.page == 1);
            }

            List<object> listData = new List<object>();
            // At most 10 rows are taken from one reply.
            for (int i = 0; i < this.msg.rank.Count && i < 10; i++)
            {
                listData.Add(this.msg.rank[i]);
            }
            // A page-1 reply replaces the rows, resets the page counter, and springs the scroll
            // back to the origin at strength 25. rankingList is used unchecked here, so init must
            // have run first.
            if (this.msg.page == 1)
            {
                SpanLadderUtil.currPage = 0;
                this.rankingList.setListData(listData);
                SpringPanel.Begin(this.rankingList.uiPanel.gameObject, Vector3.zero, 25f);
            }
            else
            {
                // Any later page is appended to the rows already shown.
                this.rankingList.addNewData(listData);
            }
            this.setLabel();
        }
    }

    private void setLabel()
    {
        if (!this.isCreate || this.msg == null)
        {
            return;
        }
        this.lblSeason.text = string.Format(LanUtil.getValue(112315), this.msg.index);
        // The own-rank labels are filled only when has_data is 1. Otherwise they keep their
        // earlier text, which is empty at first.
        if (this.msg.has_data == 1)
        {
            // 设置自己的排名
            ProtoLadderRank rank = this.msg.self_rank;
            this.lblRanking.text = string.Format(LanUtil.getValue(112316), rank.rank);
            this.lblDivision.text = SpanLadderUtil.getDivision(rank, this.msg.self_lvl_rank);
            this.lblScore.text = LanUtil.getValue(112317) + rank.score;
            this.lblJoin.text = LanUtil.getValue(112318) + rank.join;
            this.lblWinRate.text = string.Format(LanUtil.getValue(112319), rank.win_rate);
        }
    }

    void OnDestroy()
    {
        this.dispose();
    }

    public void dispose()
    {
    }

    /// <summary>
    /// Along with getTitle and getEnglishTitle, this is part of the ITabbed interface. The display
    /// title is localized and the English one is fixed.
    /// </summary>
    public bool isCreated()
    {
        return this.isCreate;
    }

    public string getTitle()
    {
        return LanUtil.getValue(112329);
    }

    public string getEnglishTitle()
    {
        return "Ranking";
    }
}
