/*
 * Shows a paged ranking list for the peak contest. The window sends sPeakWorthRank with 0 when it
 * opens, and with 1 whenever the list reaches its auto-refresh position. The mediator routes each
 * rPeakWorthRank reply to setData. setData starts the list on the first non-empty reply and
 * appends on later ones. destroy unregisters the mediator by NAME.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class PeakVsRankMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PeakVsRankMediator";
    public PeakVsRankMediator(object viewComponent)
        : base(PeakVsRankMediator.NAME, viewComponent)
    {

    }

    public PeakVsRankWindow view
    {
        get
        {
            return this.ViewComponent as PeakVsRankWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationInterests = new List<string>();
        notificationInterests.Add("rPeakWorthRank");
        return notificationInterests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rPeakWorthRank":
                // A body that is not a List<ProtoTravPeakWorth> is passed on as null.
                view.setData(body as List<ProtoTravPeakWorth>);
                break;
        }
    }
}

public class PeakVsRankWindow : Window 
{
    DragList lstRank;
    PeakVsRankMediator mediator;

    protected override void OnStart()
    {
        initUI();

        mediator = new PeakVsRankMediator(this);
        // The mediator is registered after initUI has sent the first page request.
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    void initUI()
    {
        setSize(700, 455);
        base.bg.depth = -1;

        setBGStyle("defaultBaseboard0");
        UICreate.createUISprite(content, "defaultBaseboard10", 350, -196).SetDimensions(656, 373);
        UICreate.createUISprite(content, "defaultBaseboard6", 350, -214).SetDimensions(640, 322);

        UICreate.createUISprite(content, "titleBg1", 350, -32).SetDimensions(578, 33);
        UICreate.createUISprite(content, "titleBg1", 350, 14).SetDimensions(280, 30);

        UILabel lblRank = UICreate.createLabel(content, LanUtil.getValue(111734), 294, 11, 100, 30, 28);
        lblRank.depth = 2;

        UICreate.createLabel(content, LanUtil.getValue(111735), 105, -33, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111736), 260, -33, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111716), 372, -33, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111737), 540, -33, 100, 30, 20);

        lstRank = new DragList(gameObject, new Vector4(0, -141, 640, 321), DragList.Horizontal, "dragList");
        lstRank.setCell<RankListCell>(32, 640, 1, 1, 0, 0);
        lstRank.setLocation(350, -124, 0);
        // With these settings, reaching the position set by setAutoRefreshPos calls
        // refreshCallBack, which requests the next page.
        lstRank.isNeedToLoadNextData = true;
        lstRank.autoRefreshNextPageCallBack = refreshCallBack;
        lstRank.setAutoRefreshPos(211, -421);
        lstRank.depth = PopupUtil.z + 1;

        // The first request sends 0; refreshCallBack sends 1 for later pages.
        AppFacade.getInstance().SendNotification("sPeakWorthRank", 0);
    }

    public void setData(List<ProtoTravPeakWorth> data)
    {
        List<object> list = new List<object>();

        for (int i = 0; i < data.Count; i++)
            list.Add(data[i]);

        // The choice depends on the current row count, not on which reply this is. An empty first
        // reply leaves the count at 0, so the next reply also goes through setListData.
        if (lstRank.list.items.Count == 0)
            lstRank.setListData(list);
        else
            lstRank.addNewData(list);
        // Dragging is decided by the number of rows the whole list holds; more than 9 rows
        // enables it.
        lstRank.dragable(lstRank.list.items.Count > 9);
    }

    /// <summary>
    /// Runs from the DragList whenever it hits the refresh point. Each call adds at most one more
    /// request.
    /// </summary>
    public void refreshCallBack()
    {
        AppFacade.getInstance().SendNotification("sPeakWorthRank", 1);
    }
    public override void destroy()
    {
        base.destroy();

        AppFacade.getInstance().RemoveMediator(PeakVsRankMediator.NAME);  
    }

}
