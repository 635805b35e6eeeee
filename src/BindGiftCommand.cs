/*
 * Routes the two bind-gift request notifications to BindGiftProxy, which sends the matching server
 * command; any other notification name is ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

internal class BindGiftCommand : SimpleCommand
{
    private BindGiftProxy proxy;

    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        string name = notification.Name;
        object body = notification.Body;
        // The proxy is looked up on first execution and cached for later calls.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(BindGiftProxy.NAME) as BindGiftProxy;
        }
        switch (name)
        {
            case "sBindGiftInfo":
                this.proxy.sBindGiftInfo();
                return;
            case "sDrawBindGift":
                this.proxy.sDrawBindGift();
                return;
            default:
                return;
        }
    }
}
