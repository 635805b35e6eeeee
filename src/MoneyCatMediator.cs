/*
 * Connects the money cat window to PureMVC notifications. It declares five notification names, and
 * for each one it casts the body to the type that name carries and passes it to the matching
 * MoneyCatWindow method.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using UnityEngine;

/// <summary>
/// 招财猫中介类
/// </summary>
public class MoneyCatMediator:Mediator
{
    public const string NAME = "MoneyCatMediator";

    public MoneyCatMediator(object viewComponent):base(NAME,viewComponent){}

    /// <summary>
    /// Resolves to null when the view component is not a MoneyCatWindow.
    /// </summary>
    public MoneyCatWindow view{get { return ViewComponent as MoneyCatWindow; }}

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("rMoneyCatInfo");
        list.Add("rMoneyCatConvert");
        list.Add("rMoneyCatSlot");
        list.Add("aMoneyCatRecord");
        list.Add("MoneyCatInitTweenNum");
        
        return list;

    }

    /// <summary>
    /// Each cast uses as, so a body of another type reaches the view as null. The tween reset case
    /// ignores the body entirely.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object data = notification.Body;

        switch (name)
        {
            case "rMoneyCatInfo":
                if (view != null) view.setData(data as PActTypeItem);
                break;
            
            case "rMoneyCatConvert":
                view.setExchangeData(data as Proto51400016);
                break;
            
            case "rMoneyCatSlot":
                view.showAward(data as Proto51400017);
                break;
            
            case "aMoneyCatRecord":
                view.setRecord(data as List<ProtoMoneyLuckRecord>);
                break;
            
            case "MoneyCatInitTweenNum":
                view.initTweenNum();
                break;
        }
    }
}
