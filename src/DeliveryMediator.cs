/*
 * Connects DeliveryCarWindow to the facade: it listens only for r_OpenCarChooseWin and passes that
 * notification's body to the window's remaining-count label.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class DeliveryMediator : Mediator 
{
    public new const string NAME = "DeliveryMediator";


    public DeliveryMediator(object viewComponent) : base(NAME, viewComponent)
    {

    }

    /// <summary>
    /// Null if the view component is not a DeliveryCarWindow.
    /// </summary>
    public DeliveryCarWindow view
    {
        get { return ViewComponent as DeliveryCarWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lt = new List<string>();
        lt.Add("r_OpenCarChooseWin");

        return lt;
    }


    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;

        switch (name)
        {
            case ("r_OpenCarChooseWin"):
                // The body is the int left_times that DeliveryProxy.rOpenCarChoose unpacks from
                // the reply.
                view.SetLeftTimes((int)body);
                break;
        }

    }
}
