/*
 * Runs for each of the four mall notifications and passes the notification body unchanged to the
 * MallProxy method of the same name. The proxy method casts the body, so each sender must pass the
 * type that method expects.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the mall's requests to MallProxy.
/// </summary>
public class MallCommand : SimpleCommand
{
	/// <summary>
	/// Looked up on the first Execute of this instance and reused on later calls.
	/// </summary>
	private MallProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (MallProxy.NAME) as MallProxy;
		}

		// Names other than these four fall through and are ignored.
		switch (name) {
		case "sGetMallInfo":
			proxy.sGetMallInfo (body);
			break;
		case "sMallPresent":
			proxy.sMallPresent (body);
			break;
		case "sMallBuy":
			proxy.sMallBuy (body);
			break;
		case "sBuyFashionDirectly":
			proxy.sBuyFashionDirectly (body);
			break;
		}
	}
}
