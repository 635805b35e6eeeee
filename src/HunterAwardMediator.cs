/*
 * PureMVC mediator registered under NAME for a HunterAwardWindow; getView returns the view cast to
 * that type, or null if the view is of another type.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

internal class HunterAwardMediator : Mediator
{
    public new const string NAME = "HunterAwardMediator";
    public HunterAwardMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }
    public HunterAwardWindow getView()
    {
        return ViewComponent as HunterAwardWindow;
    }

    /// <summary>
    /// Builds a new list on each call holding the two notification names this mediator subscribes
    /// to.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        var notificationInterests = new List<string>();

        notificationInterests.Add("rOtherPetMountInfo");
        notificationInterests.Add("rGetOtherInfo");

        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        var body = notification.Body;
    }
}
