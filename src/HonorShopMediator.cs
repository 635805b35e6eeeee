/*
 * Routes two notifications to the honor shop window. rBuybackOtherList delivers a cell list that
 * is already built, and UpdateMoney makes the window refresh its honor label.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class HonorShopMediator : Mediator {

    public new const string NAME = "HonorShopMediator";

    public HonorShopMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public HonorShopWindow getView() {
        return (ViewComponent as HonorShopWindow);
    }

    public override IList<string> ListNotificationInterests() {
        IList<string> notificationInterests = new List<string>();
        notificationInterests.Add("rBuybackOtherList");
        notificationInterests.Add("UpdateMoney");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object data = notification.Body;
        switch(name) {
            case "rBuybackOtherList":
                // The body must already be a List<object>; with any other type the as cast passes
                // null to SetData.
                getView().SetData(data as List<object>);
                break;
            // SetMoney also sends the shop request again, so a money change reloads the items as
            // well.
            case "UpdateMoney":
                getView().SetMoney();
                break;
        }
    }
}
