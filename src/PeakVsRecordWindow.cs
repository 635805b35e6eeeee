/*
 * Shows the player's own match record. The window sends sPeakMyRecord from initUI, and the
 * mediator hands the Proto50101520 reply to setData. setData rebuilds the rows from
 * military_exploits_list and sets the result label's visibility from is_knockout. destroy removes
 * the mediator by NAME.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class PeakVsRecordMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PeakVsRecordMediator";
    public PeakVsRecordMediator(object viewComponent)
        : base(PeakVsRecordMediator.NAME, viewComponent)
    {

    }

    public PeakVsRecordWindow view
    {
        get
        {
            return this.ViewComponent as PeakVsRecordWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationInterests = new List<string>();
        notificationInterests.Add("rPeakMyRecord");
        return notificationInterests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rPeakMyRecord":
                // The body is cast with as, so a body of another type reaches setData as null.
                view.setData(body as Proto50101520 );
                break;
        }
    }
}

public class PeakVsRecordWindow : Window 
{
    /// <summary>
    /// The row list; setData replaces its contents on every reply.
    /// </summary>
    DragList lblRecord;
    UILabel lblResult;

    PeakVsRecordMediator mediator;

	protected override void OnStart()
    {
        initUI();

        mediator = new PeakVsRecordMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }


    void initUI()
    {
        setSize(700, 395);
        base.bg.depth = -1;

        setBGStyle("defaultBaseboard0");
        UICreate.createUISprite(content, "defaultBaseboard10", 350, -154).SetDimensions(656, 282);
        UICreate.createUISprite(content, "defaultBaseboard6", 350, -172).SetDimensions(640, 231);

        UICreate.createUISprite(content, "titleBg1", 350, -35).SetDimensions(578, 33);
        UICreate.createUISprite(content, "titleBg1", 350, 14).SetDimensions(280, 30);

        UILabel lblRank = UICreate.createLabel(content, LanUtil.getValue(111709), 300, 11, 100, 30, 26);
        lblRank.depth = 2;

        UICreate.createLabel(content, LanUtil.getValue(111728), 123, -35, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111731), 262, -35, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111730), 392, -35, 100, 30, 20);
        UICreate.createLabel(content, LanUtil.getValue(111732), 530, -35, 100, 30, 20);

        // Hidden until setData sees an is_knockout value of 1.
        lblResult = UICreate.createNormalLabel(content, LanUtil.getValue(111733), 250, -305, 230, 30, 24);
        lblResult.color = Color.red;
        lblResult.gameObject.SetActive(false);

        lblRecord = new DragList(gameObject, new Vector4(0, -100, 640, 210), DragList.Horizontal, "dragList");
        lblRecord.setCell<RecordListCell>(33, 640, 1, 1, 0, 0);
        lblRecord.setLocation(350, -126, 0); 
        lblRecord.depth = PopupUtil.z + 1;

        // Sent before OnStart registers the mediator that receives the reply.
        AppFacade.getInstance().SendNotification("sPeakMyRecord");
    }

    public void setData(Proto50101520 data)
    {
        List<object> list = new List<object>();

        for (int i = 0; i < data.military_exploits_list.Count; i++)
            list.Add(data.military_exploits_list[i]);

        // setListData replaces the rows, so a repeated reply does not duplicate entries.
        lblRecord.setListData(list);
        // Dragging is enabled only above six rows: 7 entries can scroll, 6 cannot.
        lblRecord.dragable(list.Count > 6);

        // Visibility is recomputed on every reply, so a later reply with any value other than 1
        // hides the label again.
        lblResult.gameObject.SetActive(data.is_knockout == 1);
    }

    public override void destroy()
    {
        base.destroy();

        AppFacade.getInstance().RemoveMediator(PeakVsRecordMediator.NAME);  

    }

}
