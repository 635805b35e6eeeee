/*
 * PureMVC mediator that passes activity replies on to its view window. PureMVC calls
 * HandleNotification only for names returned by ListNotificationInterests. The award and
 * panel-info notifications cast their body to the matching proto type and hand it to the window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ServingActivityMediator : Mediator
{
    public const string NAME = "ServingActivityMediator";

    public ServingActivityMediator(object viewComponent) : base(NAME, viewComponent)
    {

    }

    public ServingActivityBaseWindow getView()
    {
        // Returns null when the view component is not a ServingActivityBaseWindow.
        return ViewComponent as ServingActivityBaseWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationInterests = new List<string>();
        notificationInterests.Add("rGetActivityPanelInfo");
        notificationInterests.Add("rOpenActivity");
        notificationInterests.Add("rGetActivityAward");
        notificationInterests.Add("closeServingActivity");

        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        // A body of another type reaches the window as null because of the as-casts.
        switch (name)
        {
            case "rGetActivityAward":
                getView().rDrawActivityAward(body as Proto.Proto51400008);
                break;
            case "rGetActivityPanelInfo":
                getView().setActivityButtonsInfo(body as Proto.Proto51400009);
                break;
            case "closeServingActivity":
                break;
        }
    }
}
