/*
 * Connects the love-gift window to notifications: an info reply is passed to
 * LoveGiftWindow.setData, and a gold update makes the window request fresh info.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class LoveGiftMediator : Mediator {
    public new const string NAME = "LoveGiftMediator";

    public LoveGiftMediator(object viewComponent)
        : base(NAME, viewComponent) {
    }

    public LoveGiftWindow view {
        get { return ViewComponent as LoveGiftWindow; }
    }

    public override IList<string> ListNotificationInterests() {
        List<string> interests = new List<string>();
        interests.Add("rLoveGiftInfo");
        interests.Add("updateGold");
        return interests;
    }

    public override void HandleNotification(INotification notification) {
        string noteName = notification.Name;
        object body = notification.Body;

        switch (noteName) {
            case "rLoveGiftInfo":
                view.setData(body as Proto.Proto51401806);
                break;
            case "updateGold":
                // refreshData sends sLoveGiftInfo, so the updated values come back here as
                // rLoveGiftInfo.
                view.refreshData();
                break;
        }
    }
}
