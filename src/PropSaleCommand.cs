/*
 * Routes the prop sale "s" notifications to PropSaleProxy, which the constructor fetches from the
 * facade once. "sBuyThings" passes the request proto, "sSelectPage" unboxes its body as a long
 * page id, and "s_Open_PropSale" needs no body. Other names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
public class PropSaleCommand : SimpleCommand
{
    private PropSaleProxy proxy;
    public PropSaleCommand() : base()
    {
        proxy = (Facade.RetrieveProxy(PropSaleProxy.NAME) as PropSaleProxy);
    }

    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string name = notification.Name;

        switch (name)
        {
            case "sBuyThings":
                proxy.sBuyThings(body as Proto.Proto11403703);
                break;
            case "sSelectPage":
                proxy.sSelectPage((long)body);
                break;
            case "s_Open_PropSale":
                proxy.sOpenPropSale();
                break;
            default:
                break;
        }
    }
}
