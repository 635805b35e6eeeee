/*
 * Routes sLoveGiftInfo and sDrawLoveGift to LoveGiftProxy, which is looked up on first use and
 * cached. Other notification names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

class LoveGiftCommand : SimpleCommand {
    LoveGiftProxy proxy;

    public override void Execute(INotification notification) {
        base.Execute(notification);
        string noteName = notification.Name;
        object body = notification.Body;

        if (proxy == null) {
            proxy = (Facade.RetrieveProxy(LoveGiftProxy.NAME) as LoveGiftProxy);
        }
        switch (noteName) {
            case "sLoveGiftInfo":
                proxy.sLoveGiftInfo();
                break;
            case "sDrawLoveGift":
                proxy.sDrawLoveGift();
                break;
        }
    }
}
