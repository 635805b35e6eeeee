/*
 * Passes treasure panel notifications to a TreasureWindow view. Panel info goes to setData and the
 * record list goes to setRecord. Each body is cast with as, so a body of another type reaches the
 * view as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class TreasureMediator:Mediator {

    public const string NAME = "TreasureMediator";

    public TreasureMediator(object viewComponent)
        : base(NAME, viewComponent) {

    }

    public TreasureWindow view {
        get {
            return ViewComponent as TreasureWindow;
        }
    }

    /// <summary>
    /// HandleNotification receives only the names listed here.
    /// </summary>
    public override IList<string> ListNotificationInterests() {

        List<string> lst = new List<string>();
        lst.Add("rTreasurePanelInfo");
        lst.Add("rTreasureRecord");
        lst.Add("aFreeDrawLeftTime");
        return lst;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object body = notification.Body;

        switch (name) {
            case "rTreasurePanelInfo": {
                view.setData(body as Proto51400902);
                break;
            }
            case "rTreasureRecord": {
                // The cast yields null when the body is not a ProtoDivineRecord list.
                view.setRecord(body as List<ProtoDivineRecord>);
            }break;
            case "aFreeDrawLeftTime": {
            } break;
        }
    }
}
