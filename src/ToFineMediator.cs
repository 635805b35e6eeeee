/*
 * A PureMVC mediator that binds ToFineWindow to two notifications. TransEquipInfo passes its body
 * to setEquipData, and r_ToFine passes its body to rToFine.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备转精
/// </summary>
public class ToFineMediator : PureMVC.Patterns.Mediator
{

    public const string NAME = "ToFineMediator";
    public ToFineMediator(object viewComponent)
        : base(ToFineMediator.NAME, viewComponent)
    {

    }

    public ToFineWindow view
    {
        get { return (ViewComponent as ToFineWindow); }
    }
    //设置感兴趣的消息
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("TransEquipInfo");
        list.Add("r_ToFine");
        return list;
    }


    //处理消息
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            // 接受装备转精消息
            case "TransEquipInfo":
                view.setEquipData(body);
                break;
            case "r_ToFine":
                // ToFineProxy posts aim_item_id here; the body must be a boxed int or this cast
                // throws.
                view.rToFine((int)body);
                break;
        }

    }

}
