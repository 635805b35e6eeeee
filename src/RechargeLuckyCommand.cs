using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the lucky recharge and lucky shop notifications to RechargeLuckyProxy. The project
/// names no reply for "sLuckyPrizeInfo", so that name has no case.
/// </summary>
public class RechargeLuckyCommand : SimpleCommand
{
	private RechargeLuckyProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy (RechargeLuckyProxy.NAME) as RechargeLuckyProxy;

		switch (notification.Name) {
		case "sRechargeLuckyInfo":
			proxy.sRechargeLuckyInfo ();
			break;
		case "sShowLuckyShop":
			proxy.sShowLuckyShop ();
			break;
		case "sBuyLuckyShopItem":
			proxy.sBuyLuckyShopItem (notification.Body);
			break;
		}
	}
}
