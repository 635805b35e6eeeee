/*
 * Connects the points shop window to the facade's notifications. It subscribes to two names and
 * forwards each one to the window it wraps. A list body goes to setListData, and UpdateMoney only
 * signals the window to re-read the score.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class PointsShopMediator : Mediator
{
    public new const string NAME = "PointsShopMediator";

    public PointsShopMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public PointsShopWindow view
    {
        get { return ViewComponent as PointsShopWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add("rBuybackOtherList");
        list.Add("UpdateMoney");
        return list;
    }
    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        // Names that are not listed above never get here, so there is no default case.
        switch (name)
        {
            case "rBuybackOtherList":
                view.setListData(body);
                break;
            case "UpdateMoney":
                view.setMoney();
                break;
        }
    }
}
