/*
 * Shows the player's bet list for the peak contest. The window builds its frame and sends
 * sPeakMyBidInfo from initUI, then registers a mediator. The mediator passes each rPeakMyBidInfo
 * reply to setData, which replaces the rows of the list. destroy unregisters the mediator by its
 * NAME.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class PeakVsMyBidMediator : PureMVC.Patterns.Mediator
{
    /// <summary>
    /// Hides the base Mediator NAME. The window's destroy uses this value to remove this mediator
    /// from the facade.
    /// </summary>
    public new const string NAME = "PeakVsMyBidMediator";
    public PeakVsMyBidMediator(object viewComponent)
        : base(PeakVsMyBidMediator.NAME, viewComponent)
    {

    }

    public PeakVsMyBidWindow view
    {
        get
        {
            return this.ViewComponent as PeakVsMyBidWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationInterests = new List<string>();
        notificationInterests.Add("rPeakMyBidInfo");
        return notificationInterests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rPeakMyBidInfo":
                // The body is cast with as, so a body of any other type reaches setData as null.
                view.setData(body as List<ProtoTravelPeakBet> );
                break;
        }
    }
}

public class PeakVsMyBidWindow : Window 
{
    DragList lstRound;
    PeakVsMyBidMediator mediator;

    protected override void OnStart()
    {
        initUI();

        // The mediator is registered only after initUI has already sent the request.
        mediator = new PeakVsMyBidMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    void initUI()
    {
        setSize(700, 328);
        base.bg.depth = -1;

        setBGStyle("defaultBaseboard0");
        UICreate.createUISprite(content, "defaultBaseboard10", 350, -130).SetDimensions(656, 254);
        UICreate.createUISprite(content, "defaultBaseboard6", 350, -150).SetDimensions(640, 200);

        UICreate.createUISprite(content, "titleBg1", 350, -27).SetDimensions(578, 33);
        UICreate.createUISprite(content, "titleBg1", 350, 18).SetDimensions(280, 30);

        UILabel lblRank = UICreate.createLabel(content, LanUtil.getValue(111727), 302, 17, 100, 30, 28);
        lblRank.depth = 2;

        UICreate.createLabel(content, LanUtil.getValue(111728), 125, -27, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111729), 385, -27, 100, 30, 20);

        lstRound = new DragList(gameObject, new Vector4(0, -78, 640, 196), DragList.Horizontal, "dragList");
        lstRound.setCell<MyBidListCell>(32, 562, 1, 1, 0, 0);
        lstRound.setLocation(350, -122, 0);
        lstRound.depth = PopupUtil.z + 1;

        AppFacade.getInstance().SendNotification("sPeakMyBidInfo");
    }

    /// <summary>
    /// Each reply replaces the whole list, because setListData is used rather than adding rows. The
    /// items are copied into a List&lt;object&gt; because that is the type setListData receives.
    /// </summary>
    public void setData(List<ProtoTravelPeakBet> data)
    {
        List<object> list = new List<object>();

        for (int i = 0; i < data.Count; i++)
            list.Add(data[i]);

        lstRound.setListData(list);
    }
    public override void destroy()
    {
        base.destroy();

        // The mediator is unregistered after the base teardown, so it stops routing replies to
        // this window.
        AppFacade.getInstance().RemoveMediator(PeakVsMyBidMediator.NAME);  
    }

}
