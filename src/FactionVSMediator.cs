/*
 * Connects FactionVSWindow to the proxy's scheme-list reply and to scene changes. The list is
 * passed to the window's setSchemeList, and a scene change destroys the window. The mediator
 * reacts to no other notifications.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class FactionVSMediator : Mediator {
    public new const string NAME = "FactionVSMediator";
    public FactionVSMediator(object viewComponent) : base("FactionVSMediator", viewComponent) {
    }
    public FactionVSWindow view {
        // The cast yields null if the view component is not a FactionVSWindow, and
        // HandleNotification would then throw.
        get { return ViewComponent as FactionVSWindow; }
    }
    public override IList<string> ListNotificationInterests() {
        List<string> lists = new List<string>();
        lists.Add("rFactionVsSchemeList");
        lists.Add("rSceneChanged");
        return lists;
    }

    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object body = notification.Body;
        switch (name) {
            case "rFactionVsSchemeList":
                // The body is cast with `as`, so a body of another type reaches setSchemeList as
                // null.
                view.setSchemeList(body as Proto50401704);
                break;
            case "rSceneChanged":
                view.destroy();
                break;
        }
    }
}
