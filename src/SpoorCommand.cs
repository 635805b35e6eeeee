/*
 * Routes spoor request notifications to SpoorProxy, with each name mapped to one proxy method. The
 * body is cast to the type that method takes (bool for upgrade, int for wear and illusion), so a
 * body of another type throws. Unknown names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

class SpoorCommand :SimpleCommand 
{
    SpoorProxy proxy;

    public override void Execute (INotification notification)
    {
        base.Execute (notification);
        string name = notification.Name;
        object obj = notification.Body;
        // The proxy is looked up on the first Execute and reused by later calls on the same
        // command instance.
        if (proxy == null) {
            proxy = Facade.RetrieveProxy (SpoorProxy.NAME) as SpoorProxy;
        }
        switch (name) {
        case "sUpgradeSpoor":
            proxy.sUpgradeSpoor((bool)obj);
            break;
        case "sWearSpoor":
            proxy.sWearSpoor((int)obj);
            break;
        case "sSetSpoorIllusion":
            proxy.sSetSpoorIllusion((int)obj);
            break;
        case "sSpoorInfo":
            proxy.sSpoorInfo();
            break;
        case "sSpoorIllusionInfo":
            proxy.sSpoorIllusionInfo();
            break;
        }
    }
}
