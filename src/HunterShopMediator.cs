/*
 * Links the treasure hunt shop window to the facade. rGetHunterShop carries the shop reply to
 * SetData, and UpdateMoney refreshes the treasure score label.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class HunterShopMediator : Mediator {

    public new const string NAME = "HunterShopMediator";

    public HunterShopMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public HunterShopWindow getView() {
        return (ViewComponent as HunterShopWindow);
    }

    public override IList<string> ListNotificationInterests() {
        IList<string> notificationInterests = new List<string>();
        notificationInterests.Add("rGetHunterShop");
        notificationInterests.Add("UpdateMoney");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object data = notification.Body;
        switch(name) {
            case "rGetHunterShop":
                // The body stays object here, and HunterShopWindow.SetData casts it to
                // Proto51403002.
                getView().SetData(data);
                break;
            case "UpdateMoney":
                // SetMoney only rereads the cached player money and sends no request.
                getView().SetMoney();
                break;
        }
    }
}
