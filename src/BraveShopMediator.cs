/*
 * Connects the brave shop window to the PureMVC facade. It listens for a single notification,
 * rBraveShop, which carries the shop reply, and hands that reply's body to the window's SetData
 * unchanged.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class BraveShopMediator : Mediator {

    public new const string NAME = "BraveShopMediator";

    public BraveShopMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public BraveShopWindow getView() {
        return (ViewComponent as BraveShopWindow);
    }

    public override IList<string> ListNotificationInterests() {
        IList<string> notificationInterests = new List<string>();
        notificationInterests.Add("rBraveShop");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object data = notification.Body;
        switch(name) {
            // The body is passed on as object, and BraveShopWindow.SetData casts it to
            // Proto51403508.
            case "rBraveShop":
                getView().SetData(data);
                break;
        }
    }
}
