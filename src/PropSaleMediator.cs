/*
 * Connects server replies to the PropSaleWindow view. It subscribes to the three "r" notifications
 * the proxy sends and passes each body, cast with as, to the matching window method. An opening
 * reply goes to rOpenWindow, a page reply to rSelectPage and a purchase reply to RefreshData. A
 * body of another type arrives there as null.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using UnityEngine;
using Proto;

public class PropSaleMediator : Mediator
{

    public new const string NAME = "PropSaleMediator";

    public PropSaleMediator(object viewComponent) :base(NAME,viewComponent)
    {

    }
    public PropSaleWindow view { get { return ViewComponent as PropSaleWindow; } }

    public override IList<String> ListNotificationInterests()
    {
        List<string> infrests = new List<string>();
        infrests.Add("rOpenPropSale");
        infrests.Add("rBuyThings");
        infrests.Add("rSelectPage");
        return infrests;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;

        switch (name) {
            case "rOpenPropSale":
                view.rOpenWindow(body as Proto.Proto51403701);
                break;
            case "rSelectPage":
                view.rSelectPage(body as Proto.Proto51403702);
                break;
            case "rBuyThings":
                view.RefreshData(body as Proto.Proto51403703);
                break;
        }
    }
}
