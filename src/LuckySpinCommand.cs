/*
 * Dispatches lucky-spin notifications to LuckySpinProxy, which is cached after the first lookup.
 * sGetSpinInfo needs an int body, sLottery needs a Proto10101802 body, and sCloseSpinWindow
 * ignores its body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class LuckySpinCommand : SimpleCommand {
	private LuckySpinProxy proxy;

	public override void Execute(INotification notification) {
	object data = notification.Body;
    string notiName = notification.Name;
    if (proxy == null) {
        proxy = (Facade.RetrieveProxy(LuckySpinProxy.NAME) as LuckySpinProxy);
    }

    switch (notiName) {
        case "sGetSpinInfo":
        proxy.sGetInfo((int)data);
            break;
        case "sLottery":
	        proxy.sLottery((Proto.Proto10101802)data);
            break;
        case "sCloseSpinWindow":
            proxy.sCloseWindow();
            break;
        default:
            break;
    }
}
}
