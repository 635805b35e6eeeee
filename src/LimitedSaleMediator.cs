/*
 * Feeds LimitedSaleWindow: rLimitedSaleInfo delivers a PActTypeItem to the window's setData, and
 * updateGold sends sGetActivityPanelInfo with argument 6, the same request the window sends on
 * start.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;
using PureMVC.Patterns;

public class LimitedSaleMediator : Mediator
{
    public new const string NAME = "LimitedSaleMediator";
    public LimitedSaleMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }

    public LimitedSaleWindow getView()
    {
        return base.ViewComponent as LimitedSaleWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> result = new List<string>();
        result.Add("rLimitedSaleInfo");
        result.Add("updateGold");
        return result;
    }

    public override void HandleNotification(INotification notification)
    {
        string msglabel = notification.Name;
        object param = notification.Body;
        switch (msglabel)
        {
            case ("updateGold"):
                // Repeats the request that LimitedSaleWindow.OnStart sends.
                AppFacade.getInstance().SendNotification("sGetActivityPanelInfo", 6);
                break;
            case ("rLimitedSaleInfo"):
                // A body that is not a PActTypeItem arrives as null.
                getView().setData(param as PActTypeItem);
                break;
        }
    }
}
