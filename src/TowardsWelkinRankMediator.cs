/*
 * Connects the ranking window to the facade. It declares interest only in r_GetWelkinRankInfo,
 * which the proxy raises after storing ranking rows in TowardsWelkinVO, and answers it by telling
 * the window to redraw from those statics.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Collections;
using PureMVC.Patterns;

public class TowardsWelkinRankMediator : Mediator
{
    /// <summary>
    /// The new keyword hides the base NAME. The window later removes this mediator by its
    /// MediatorName, so registration and removal both use this string.
    /// </summary>
    public new const string NAME = "TowardsWelkinMediator";

     public TowardsWelkinRankMediator(object viewCompontent)
        : base(NAME, viewCompontent)
     {
	}

    public TowardsWelkinRankWin getView(){
         return this.ViewComponent as TowardsWelkinRankWin;
     }
    /// <summary>统一的notification接收集合
    /// 
    /// </summary>
    /// <returns></returns>
     public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();
       notifications.Add("r_GetWelkinRankInfo");
        return notifications;
    }

    /// <summary>统一的notification处理
    /// 
    /// </summary>
    /// <param name="notification"></param>
     public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string notiName = notification.Name;
        object body = notification.Body;
        switch (notiName)
        {
            case "r_GetWelkinRankInfo":
                getView().SetData();
                break;
        }
    }
}
