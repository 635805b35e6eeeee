/*
 * Connects HeartWindow to PureMVC: it subscribes to four reply or refresh notifications and
 * forwards each to the matching window method.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

/// <summary>
/// UI层必须实现继承于Mediator类  
/// 处理Proxy 中Mediator相关的具体业务逻辑，此处主要可以根据Proxy传入进来的数据进行具体的UI操作
/// </summary>
public class HeartMediator : Mediator {
    /// <summary>
    /// Registration key passed to the base constructor.
    /// </summary>
    public new const string NAME = "HeartMediator";

    public HeartMediator( object viewComponent ) : base( NAME, viewComponent ) 
    {
    }

    public HeartWindow view{
        // Null when the view component is not a HeartWindow.
        get{return ViewComponent as HeartWindow;}
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notic = new List<string>();
        notic.Add("rHeartInfo");
        notic.Add("rHeartSkillInfo");
        notic.Add("rUpgradeHeartSkill");
        notic.Add("showHeartSkillTips");
        return notic;
    
    }

    public override void HandleNotification( INotification notification )
    {
        string NotifyName = notification.Name;
        object notifyBody = notification.Body;
        switch (NotifyName) {
            case "rHeartInfo":
                // An `as` cast yields null if the body has another type, so the window receives
                // null.
                view.setData(notifyBody as Proto51403101);
                break;
            case "rHeartSkillInfo":
                view.setSkillData(notifyBody as Proto51403102);
                break;
            case "rUpgradeHeartSkill":
                view.upgradeSkill();
                break;
            case "showHeartSkillTips":
                view.refreshHeartSkillTips();
                break;
        }

    }

}
