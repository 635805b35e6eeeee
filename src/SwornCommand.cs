/*
 * Routes sworn notifications by name to the matching SwornProxy send method, casting the body to
 * the type that method expects.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SwornCommand : SimpleCommand
{
    private SwornProxy proxy;
    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        string type = notification.Name;
        object o = notification.Body;
        // The proxy is looked up on first use and kept in this command.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(SwornProxy.NAME) as SwornProxy;
        }
        // The body must be a bool for sSworn, a string for sChangeOath and an int for
        // sDrawSwornMissionAward, or the cast throws. Names not listed here are ignored.
        switch (type)
        {
            case "sSworn":
                proxy.sSworn((bool)o);
                break;
            case "sOpenSwornPanel":
                proxy.sOpenSwornPanel();
                break;
            case "sChangeOath":
                proxy.sChangeOath((string)o);
                break;
            case "sGiveWine":
                proxy.sGiveWine(o);
                break;
            case "sPartCompany":
                proxy.sPartCompany();
                break;
            case "sEasyFormTeam":
                proxy.sEasyFormTeam();
                break;
            case "sOpenSwornMissionPanel":
                proxy.sOpenSwornMissionPanel();
                break;
            case "sDrawSwornMissionAward":
                proxy.sDrawSwornMissionAward((int)o);
                break;
        }
    }
}
