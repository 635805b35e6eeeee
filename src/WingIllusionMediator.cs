/*
 * A PureMVC mediator for the wing illusion window. It registers the listed notification names, and
 * HandleNotification forwards each matching body to a wingIllusionWindow method. The body is cast
 * to the proto type or int that method takes.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;
public class WingIllusionMediator : Mediator
{
    public new const string NAME = "WingIllusionMediator";

    public WingIllusionMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    /// <summary>
    /// Typed access to the view component. It is null if the component is not a wingIllusionWindow.
    /// </summary>
    public wingIllusionWindow view
    {
        get { return ViewComponent as wingIllusionWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("rGetWingIllusion");
        list.Add("LookWingIllusionInfo");
        list.Add("rSelectWingIllusion");
        list.Add("refreshWingIllusiondata");
        list.Add("rGetWingPro");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            // An as-cast, so a body of another type reaches setData as null.
            case "rGetWingIllusion":
                view.setData(body as Proto51401904);
                break;
            case "LookWingIllusionInfo":
                // The body is the illusion id that wingIllusionItem sends when a cell is clicked.
                // The unboxing cast needs a boxed int.
                view.setWingModel((int)body);
                break;
            case "rSelectWingIllusion":
                view.setButton((int)body);
                break;

            case "refreshWingIllusiondata":
                view.refreshWingIllusionData(body as Proto80401306);
                break;
        }
    }
}
