/*
 * Wraps a LuckySpinWindow as a PureMVC mediator. It lists no notification interests, so it
 * receives none. getView returns the view component, or null if it is not a LuckySpinWindow.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class LuckySpinMediator : Mediator {
    public new const string NAME = "LuckySpinMediator";

    public LuckySpinMediator(object viewComponent)
        : base(NAME, viewComponent) {
    }

    public LuckySpinWindow getView() {
        return ViewComponent as LuckySpinWindow;
    }

    public override IList<string> ListNotificationInterests() {
        List<string> interests = new List<string>();
        return interests;
    }

    public override void HandleNotification(INotification notification) {
        string noteName = notification.Name;
        object body = notification.Body;
    }
}
