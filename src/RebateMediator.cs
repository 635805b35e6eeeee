/*
 * Links the rebate window to PureMVC notifications. It listens for "rEnterRebateInfo" and
 * "rRebateStatusInfo" and passes the activity item from the first to
 * RebateWindow.SetEnterRebateInfo. RebateWindow registers it on start and removes it by name on
 * destroy.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class RebateMediator : Mediator
{
    public new const string NAME = "RebateMediator";

    public RebateMediator(System.Object viewComponent) : base(RebateMediator.NAME, viewComponent)
    {
    }
    public RebateWindow GetView()
    {
        // Returns null if the view component is not a RebateWindow.
        return ViewComponent as RebateWindow;
    }
    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add("rEnterRebateInfo"); //进入充值返利界面：数据更新
        list.Add("rRebateStatusInfo");//更新充值返利状态 
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rEnterRebateInfo": // 数据更新
                GetView().SetEnterRebateInfo(body as PActTypeItem);
                break;
            case "rRebateStatusInfo": // 更新充值返利状态
                break;
        }
    }
}
