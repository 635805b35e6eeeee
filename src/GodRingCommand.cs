/*
 * Forwards god-ring request notifications to GodRingProxy, passing the body where needed. The
 * proxy is fetched from the facade on first use and cached, and names outside the switch are
 * ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

class GodRingCommand : SimpleCommand
{
	private GodRingProxy proxy;

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		string eventName = notification.Name;
		object v = notification.Body;
		if (proxy == null) proxy = Facade.RetrieveProxy(GodRingProxy.NAME) as GodRingProxy;

		switch (eventName)
        {
            case "sGodRingInfo": proxy.sGodRingInfo(); break;
            case "selectUpgradeGodRingWay": proxy.selectUpgradeGodRingWay(v); break;
            case "sUpgradeGodRing": proxy.sUpgradeGodRing(v); break;// 升级圣戒
            case "sWearGodRing": proxy.sWearGodRing(v); break;// 穿戴圣戒
        }
	}
}
