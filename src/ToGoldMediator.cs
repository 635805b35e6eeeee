/*
 * Connects ToGoldWindow to the facade. It subscribes to "TransEquipInfo" and "r_ToGold" and
 * forwards their bodies to the window's setEquipData and rToGold.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
 

public class ToGoldMediator : Mediator
{
    public new const string NAME = "ToGoldMediator";

    //构造函数  
    public ToGoldMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }
    public ToGoldWindow view
    {
        get
        {
            // The as-cast yields null when the view component is not a ToGoldWindow.
            return (ViewComponent as ToGoldWindow);
        }
    }

    //列出关心的通知  
    public override IList<string> ListNotificationInterests()
    {
        List<string> temArr = new List<string>();
        temArr.Add("TransEquipInfo");
        temArr.Add("r_ToGold");
        return temArr;
    }

    //返回获得的通知  
    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "TransEquipInfo":
                view.setEquipData(body);
                break;
            case "r_ToGold":
                // The body must be a boxed int, as ToGoldProxy.rToGold sends it, or the cast
                // throws.
                view.rToGold((int)body);
                break;
        }
    }
}
