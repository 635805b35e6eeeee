/*
 * Mediator between facade notifications and the first-charge window. It signs up for five
 * notification names and forwards charge info, award replies and gold updates to the window it
 * wraps.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using AssemblyCSharp;
using PureMVC.Interfaces;

public class FirstChargeMediator:Mediator
{
    /// <summary>
    /// Declared with new, so it hides the base class NAME; the facade registers this mediator under
    /// the value here.
    /// </summary>
    public new const string NAME = "FirstChargeMediator";

    public FirstChargeMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public FirstChargeWindow getView()
    {
        return (this.ViewComponent as FirstChargeWindow);
    }

    public override IList<string> ListNotificationInterests()
    {
        //把你所有要监听的command写在这个地方就会给你监听到并调用下面的HandleNotification方法，
        //你也可以在这个方法里进行你需要的操作
        IList<string> list = new List<string>();

        list.Add("rGetChargeInfo");
        // Name matching is exact, so this one needs the capital R from its sender.
        list.Add("RGetChargeAward");
        list.Add("ChargeStatue");
        list.Add("HasChargeAward");
        list.Add("updateGold");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string command = notification.Name;
        object obj = notification.Body;
        // Only three of the five names have a case; "ChargeStatue" and "HasChargeAward" fall
        // through with no action here.
        switch (command)
        {
            case "rGetChargeInfo":
                getView().SetData(obj);
                break;
            case "RGetChargeAward":
                getView().rGetAward();
                break;
            case "updateGold":
                getView().updateGold();
                break;
        }
    }
}
