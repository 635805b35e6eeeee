/*
 * Maps six VIP request names to VipProxy calls. Every case except "sVipInfo" and "sGetFashion"
 * unboxes the body as an int. "sGetGifts" reaches sGetlift and "sBuyVipCard" reaches sUseVipCard.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards VIP and VIP fashion requests to VipProxy.
/// </summary>
public class VipCommand : SimpleCommand
{
	private VipProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (VipProxy.NAME) as VipProxy;
		}

		switch (name) {
		case "sVipInfo":
			proxy.sVipInfo ();
			break;
		case "sGetGifts":
			// The body must be a boxed int. Any other type throws before the proxy is called.
			proxy.sGetlift ((int)body);
			break;
		case "sBuyVipCard":
			proxy.sUseVipCard ((int)body);
			break;
		case "sGetFashion":
			proxy.sGetFashion ();
			break;
		case "sUseFashion":
			proxy.sUseFashion ((int)body);
			break;
		case "sGetVipPrice":
			proxy.sGetVipPrice ((int)body);
			break;
		}
	}
}
