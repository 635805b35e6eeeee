/*
 * Dispatches faction war notifications by name to FactionWarProxy, which sends each as a server
 * request; other names do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the faction war notifications here; each goes to FactionWarProxy.
/// </summary>
public class FactionWarCommand : SimpleCommand
{
	private FactionWarProxy proxy;

	public override void Execute (INotification notification)
	{
		// Looked up once and kept; the proxy must be registered first, or the lookup gives null.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FactionWarProxy.NAME) as FactionWarProxy;
		}

		switch (notification.Name) {
		case "sJoinFactionWar":
			proxy.sJoinFactionWar ();
			break;
		case "sExitFactionWar":
			proxy.sExitFactionWar ();
			break;
		case "sGetFactionWarRank":
			proxy.sGetFactionWarRank ();
			break;
		case "sGetInstanceRankingData":
			proxy.sGetInstanceRankingData ();
			break;
		case "sRequestInfoFirstTime":
			proxy.sRequestInfoFirstTime ();
			break;
		}
	}
}
