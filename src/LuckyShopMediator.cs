/*
 * Routes two lucky shop notifications to LuckyShopWindow. rShowLuckyShop passes its body to
 * SetData, and rBuyLuckyShopItem passes its body to SetItemMoney.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class LuckyShopMediator : Mediator {

    public new const string NAME = "LuckyShopMediator";

    public LuckyShopMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public LuckyShopWindow getView() {
        return (ViewComponent as LuckyShopWindow);
    }

    public override IList<string> ListNotificationInterests() {
        IList<string> notificationInterests = new List<string>();
        // Only the names listed here reach HandleNotification.
        notificationInterests.Add("rShowLuckyShop");
        notificationInterests.Add("rBuyLuckyShopItem");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object data = notification.Body;
        switch(name) {
            case "rShowLuckyShop":
                // Both bodies go to the window uncast, as object.
                getView().SetData(data);
                break;
            case "rBuyLuckyShopItem":
                getView().SetItemMoney(data);
                break;
        }
    }
}
