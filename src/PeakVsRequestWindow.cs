/*
 * Shows a two-tab window: InvitePanel is the first tab and RequestPanel the second. A mediator
 * forwards each rPeakRequestList body to the RequestPanel tab. OnLaterStart puts the parent
 * UIPanel on a fixed render queue starting at 3500. destroy removes the mediator by NAME.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class PeakVsRequestMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PeakVsRequestMediator";
    public PeakVsRequestMediator(object viewComponent)
        : base(PeakVsRequestMediator.NAME, viewComponent)
    {

    }

    public PeakVsRequestWindow view
    {
        get
        {
            return this.ViewComponent as PeakVsRequestWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationInterests = new List<string>();
        notificationInterests.Add("rPeakRequestList");
        return notificationInterests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rPeakRequestList":
                // A body of another type arrives as null and is passed on to RequestPanel.setData.
                view.setData(body as Proto50101505 );
                break;
        }
    }
}

public class PeakVsRequestWindow : Window 
{
    TabbedPane tabbed;
    RequestPanel requestPanel;

    PeakVsRequestMediator mediator;
    protected override void OnStart()
    {
        initUI();

        mediator = new PeakVsRequestMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        // Both lines need a UIPanel on the parent. StartAt makes the panel draw from
        // startingRenderQueue 3500, not from the automatic queue order.
        getParent().gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        getParent().gameObject.GetComponent<UIPanel>().startingRenderQueue = 3500;
    }

    void initUI()
    {
        // Sets this window's z before its size and background are built.
        z = -500;
        setSize(682, 411);
        base.bg.depth = -1;

        setBGStyle("defaultBaseboard0");

        tabbed = UICreate.createTabbedPane(content);
        tabbed.setDepth(0);
        tabbed.setLocation(23, 25);
        tabbed.setSize(652, 328);
        tabbed.setBgVisible(true);
        tabbed.appendTab<InvitePanel>();
        // The tab order matters: setData looks up index 1 and expects it to be this RequestPanel.
        // Reordering the appendTab calls would make GetComponent<RequestPanel> return null there.
        tabbed.appendTab<RequestPanel>();

    }

    public void setData(Proto50101505 body)
    {
        tabbed.getPanelByIndex(1).GetComponent<RequestPanel>().setData(body);
    }

    public override void destroy()
    {
        base.destroy();

        AppFacade.getInstance().RemoveMediator(PeakVsRequestMediator.NAME);  
    }

}
