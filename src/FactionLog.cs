/*
 * Faction log panel: a scrolling DragList of LogListItem rows, filled page by page. init builds
 * the widgets once and sends "sFactionLog" for page 1. The reply arrives in setData, which
 * replaces the list for page 1 and appends rows for later pages. When the list scrolls to its end
 * it calls newDataCallBack, which either requests the next page or, past the last one, passes null
 * to the list and shows a message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FactionLog : FactionBasePanel {
    private int totalPages;
    private int currentPage = 1;
    private DragList dragList;
    private UISprite bg;
    private UIAtlasSimpleBg factionEvent;
    private UIAtlasSimpleBg factionTime;

    private UISprite allBg;                              //대배경
    private UISprite titleBg;                            //제목배경

    private UILabel title;                               //제목


    protected override void createChildren() {

        base.createChildren();
    }

    private void initUI() {
        // isInitOver makes initUI run once per panel; later init calls only resend the requests.
        if (isInitOver) {
            return ;
        }
        isInitOver = true;

        allBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 335, -236);
        allBg.SetDimensions(665, 374);
        allBg.depth = NGUITools.CalculateNextDepth(gameObject);

        titleBg = UICreate.createUISprite(gameObject, "titleBg1", 335, -27);
        titleBg.SetDimensions(672, 30);
        titleBg.depth = NGUITools.CalculateNextDepth(gameObject) + 1;

        title = UICreate.createLabel(gameObject, "事件                                                            时间", 83, -29, 100, 30, 20);
        title.depth = 3;
        title.effectStyle = UILabel.Effect.None;

        title.name = "titleLabel";
        LanUtil.ChangeToLabel(title, gameObject);

        if (dragList == null) {
            dragList = new DragList(gameObject, new Vector4(210f, -169, 668, 370), DragList.Horizontal, "dragList");
            dragList.setCell<LogListItem>(36, 668, 1, 1, 214);
            dragList.setLocation(121, -68, -1);
            dragList.setBarLocation(665, -232, -1);
            // Paging is driven by the list: with isNeedToLoadNextData on, it calls newDataCallBack
            // when it needs more rows.
            dragList.autoRefreshNextPageCallBack = newDataCallBack;
            dragList.isNeedToLoadNextData = true;
            dragList.setAutoRefreshPos(174, -371);
            dragList.depth = FactionUtil.dragListDepth + 2;
        }


    }

    private void newDataCallBack() {
        // The page is advanced before the check. With 3 pages and page 3 shown, it becomes 4, so
        // the else branch runs; setData later overwrites it with the server's pageNow.
        currentPage++;

        if (currentPage <= totalPages) {
            AppFacade.getInstance().SendNotification("sFactionLog", currentPage);
        } else {
            dragList.addNewData(null);
            OperateAlert.getInstance().show(LanUtil.getValue("104842"));
        }
    }

    public override void init() {
        initUI();

        AppFacade.getInstance().SendNotification("sFactionLog", 1);
        AppFacade.getInstance().SendNotification("rHideFactionMenu");
        
    }

    public void setData(Hashtable result) {
        // These casts need pageNow and totalPages boxed as int and list as a List<object>;
        // anything else throws InvalidCastException.
        currentPage = (int)result["pageNow"];
        totalPages = (int)result["totalPages"];
        List<object> list = (List<object>)result["list"];

        // Page 1 replaces the rows, so a fresh request starts the list over; any other page is
        // appended.
        if (currentPage == 1) {
            dragList.setListData(list);
        } else {
            dragList.addNewData(list);
        }

    }

    public override void dispose() {


    }

    public bool isCreated() {
        return true;
    }

    public override string getTitle() {
        return LanUtil.getValue("100626");
    }

    public override string getEnglishTitle() {
        return "FactionLog";
    }

    public override void clean() {

        // dragList is disposed and nulled, and the two icons are cleaned only if they exist.
        if (dragList != null) {
            dragList.dispose();
            dragList = null;
        }

        if (factionEvent != null) {
            factionEvent.Clean();
            factionEvent = null;
        }

        if (factionTime != null) {
            factionTime.Clean();
            factionTime = null;
        }

        UIPool.retrunUISprite(bg);
    }


}
