/*
 * Routes each rPeakCombatResult notification to the PeakVsStateWindow view, passing the body cast
 * to Proto50101519 into setData.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections;

public class PeakVsStateMediator : PureMVC.Patterns.Mediator
{
    /// <summary>
    /// Hides the base Mediator NAME; this is the key used to register and remove this mediator.
    /// </summary>
    public new const string NAME = "PeakVsStateMediator";
    public PeakVsStateMediator(object viewComponent)
        : base(PeakVsStateMediator.NAME, viewComponent)
    {

    }

    public PeakVsStateWindow view
    {
        get
        {
            return this.ViewComponent as PeakVsStateWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationInterests = new List<string>();
        notificationInterests.Add("rPeakCombatResult");
        return notificationInterests;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rPeakCombatResult":
                // The cast uses as, so a body of another type reaches setData as null.
                view.setData(body as Proto50101519 );
                break;
        }
    }
}
