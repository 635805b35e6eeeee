/*
 * Forwards rGetHunterRank replies to HunterRankWindow, which decides which ranking tab receives
 * each one.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class HunterRankMediator : Mediator {

    public new const string NAME = "HunterRankMediator";

    public HunterRankMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    /// <summary>
    /// Returns null if the view component is not a HunterRankWindow.
    /// </summary>
    public HunterRankWindow getView() {
        return (ViewComponent as HunterRankWindow);
    }

    public override IList<string> ListNotificationInterests() {
        IList<string> notificationInterests = new List<string>();
        notificationInterests.Add("rGetHunterRank");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object data = notification.Body;
        switch(name) {
            case "rGetHunterRank":
                // The window reads type and page from the reply, so the body must be a
                // Proto50403004.
                getView().SetData(data as Proto50403004);
                break;
        }
    }
}
