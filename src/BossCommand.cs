/*
 * Each Execute calls the BossProxy method named like the notification, fetching the proxy from the
 * facade once and keeping it; names not listed are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the boss system's requests to BossProxy.
/// </summary>
public class BossCommand : SimpleCommand
{
	private BossProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (BossProxy.NAME) as BossProxy;
		}

		switch (notification.Name) {
		case "sBossData":
			proxy.sBossData ();
			break;
		case "sEnterBossPage":
			// The body must be a boxed int; null or any other type fails the unboxing cast.
			proxy.sEnterBossPage ((int)notification.Body);
			break;
		case "sRefreshPage":
			proxy.sRefreshPage ();
			break;
		case "sEnterScene":
			proxy.sEnterScene (notification.Body);
			break;
		case "sCreatePanel":
			proxy.sCreatePanel ((bool)notification.Body);
			break;
		case "sOwnerPanel":
			proxy.sOwnerPanel ();
			break;
		}
	}
}
