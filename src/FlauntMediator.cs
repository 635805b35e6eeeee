/*
 * Forwards each "rGetFlauntInfo" notification body to the FlauntWindow view component, which then
 * builds the matching display panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

/// <summary>
/// 展示面板-中介对象
/// </summary>
public class FlauntMediator : PureMVC.Patterns.Mediator
{
    /// <summary>
    /// 名字常量
    /// </summary>
    public new const string NAME = "FlauntMediator";

    public FlauntMediator(object viewComponent) : base(NAME, viewComponent) { }

    public FlauntWindow view { 
        get 
        { 
            return ViewComponent as FlauntWindow; 
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<String> lst = new List<String>();
        lst.Add("rGetFlauntInfo");
        return lst;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        String name = notification.Name;
        object temp = notification.Body;
        switch (name)
        {
            case "rGetFlauntInfo":
                // The body is cast with as, so a body that is not a FlauntVO reaches setData as
                // null.
                view.setData(temp as FlauntVO);
                break;
        }
    }
}
