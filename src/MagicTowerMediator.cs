/*
 * Mediator that listens only for rGetWindowInfo and passes the body to the MagicTowerWindow view's
 * SetData. MagicTowerProxy.sGetWindowInfo sends that notification, so a window-info request ends
 * here.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MagicTowerMediator : Mediator
{
    public new const string NAME = "MagicTowerMediator";

    public MagicTowerMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }

    public MagicTowerWindow getView()
    {
        return ViewComponent as MagicTowerWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("rGetWindowInfo");
        return list;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object list = notification.Body;

        switch (name)
        {
            case "rGetWindowInfo":
                // A body that is not a TowerVO reaches SetData as null through the as cast.
                getView().SetData(list as TowerVO);
                break;
        }
    }

}
