/*
 * Dispatches faction siege notifications by name to FactionSiegeActionProxy, which sends each
 * request; other names do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the faction siege notifications here; each goes to FactionSiegeActionProxy.
/// </summary>
public class FactionSiegeActionCommand : SimpleCommand
{
	private FactionSiegeActionProxy proxy;

	public override void Execute (INotification notification)
	{
		// Looked up once and kept; the proxy must be registered first, or the lookup gives null.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FactionSiegeActionProxy.NAME) as FactionSiegeActionProxy;
		}

		switch (notification.Name) {
		case "sEnterFactionSiege":
			proxy.sEnterFactionSiege ();
			break;
		case "sGetFactionSiegeActiveInfo":
			proxy.sGetFactionSiegeActiveInfo ();
			break;
		case "sGetFactionSiegeApply":
			proxy.sGetFactionSiegeApply ();
			break;
		case "sProclaimSiege":
			proxy.sProclaimSiege ();
			break;
		// Named with an r, yet it sends the respect request to the server.
		case "rRespectStatu":
			proxy.sRespectStatu ();
			break;
		}
	}
}
