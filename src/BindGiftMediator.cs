/*
 * Connects BindGiftWindow to the notification bus. It listens only for "rBindGiftInfo" and passes
 * that body, cast to Proto50100091, to the window's setData.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BindGiftMediator : Mediator
{
    public const string NAME = "BindGiftMediator";

    /// <summary>
    /// The base name uses the same literal as NAME, so RemoveMediator(NAME) in the window finds
    /// this mediator.
    /// </summary>
    public BindGiftMediator(object viewComponent) : base("BindGiftMediator", viewComponent)
    {
    }
 


    public BindGiftWindow view
    {
        get
        {
            return base.ViewComponent as BindGiftWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("rBindGiftInfo");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rBindGiftInfo":
                this.view.setData(body as Proto50100091);
                return;
            default:
                return;
        }
    }
}
