/*
 * Routes the body of the "s_ToGold" notification to ToGoldProxy.sToGold and ignores every other
 * notification name.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ToGoldCommand : SimpleCommand
{
    private ToGoldProxy proxy;

    public ToGoldCommand() : base()
    {
        // Fetched once per command instance; the proxy must already be registered under
        // ToGoldProxy.NAME or this field is null.
        proxy = Facade.RetrieveProxy(ToGoldProxy.NAME) as ToGoldProxy;
    }
    public override void Execute(INotification notification)
    {
        Object data = notification.Body;
        string name = notification.Name;
        switch (name)
        {
            case "s_ToGold":
                proxy.sToGold(data);
                break;
        }
    }
}
