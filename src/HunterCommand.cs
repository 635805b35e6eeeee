/*
 * PureMVC command that routes four request notification names to the matching HunterProxy send
 * method, passing the notification body along.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class HunterCommand : SimpleCommand
{
    private HunterProxy proxy;

    public override void Execute(INotification notification)
    {
        var body  = notification.Body;
        string name = notification.Name;
        // The proxy is looked up once and kept in the field for later calls on this instance.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(HunterProxy.NAME) as HunterProxy;
        }


        switch (name)
        {
            case "sEnterHunter":
                proxy.sEnterHunter(body);
                break;
            case "sGetHunterShop":
                proxy.sGetShopInfo(body);
                break;
            case "sBuyHunterShop":
                // Bodies are cast with as, so a body of another type reaches the proxy as null;
                // names not listed fall through and are ignored.
                proxy.sBuyShopItem(body as Proto.Proto11403003);
                break;
            case "sGetHunterRank":
                proxy.sGetRank(body as Proto.Proto10403004);
                break;
        }
    }
}
