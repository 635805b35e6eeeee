/*
 * Links PureMVC notifications to a SpoorWindow view. It registers six notification names but
 * handles only three of them, passing the message body to the matching view method; the others do
 * nothing here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class SpoorMediator : Mediator
{    
    public new const string NAME = "SpoorMediator";

    public SpoorMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    /// <summary>
    /// Casts the stored component, so it is null when the component is not a SpoorWindow.
    /// </summary>
    public SpoorWindow view
    {
        get { return (ViewComponent as SpoorWindow); }
    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add("rUpgradeSpoor");
        list.Add("rWearSpoor");
        list.Add("rSetSpoorIllusion");
        list.Add("aSpoorInfo");
        list.Add("aSetSpoorIllusion");
        list.Add("hideSpoorEffect");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string notiName = notification.Name;
        object data = notification.Body;

        switch (notiName)
        {
            case "aSpoorInfo":               
                view.spoorInfo(data as Proto51403204);
                break;
            case "rWearSpoor":
                // The body is unboxed as an int, so it must be sent as one.
                view.rWearSpoor((int)data);
                break;
            case "hideSpoorEffect":
                view.showSpoorEffect();
                break;
        }
    }
}
