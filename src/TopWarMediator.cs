/*
 * Passes ranking results to the ranking window. The mediator listens only for "rGetTopWarRank" and
 * hands the body to setDatas.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class TopWarMediator : Mediator
{
    public const string NAME = "TopWarMediator";

    public TopWarMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }

    /// <summary>
    /// Returns null if the view component is not a TopWarRankWindow.
    /// </summary>
    public TopWarRankWindow getView()
    {
        return (this.ViewComponent as TopWarRankWindow);
    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> lists = new List<string>();

        lists.Add("rGetTopWarRank");
        return lists;
    }

    public override void HandleNotification(INotification notification)
    {
        string n = notification.Name;
        object data = notification.Body;

        switch (n)
        {
            case "rGetTopWarRank":
                this.getView().setDatas(data);
                break;
        }
    }
}
