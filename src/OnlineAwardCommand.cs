/*
 * Maps "sGetOnlineAwardInfo" and "sGetOnlineAward" to the proxy methods of the same names. The
 * proxy is looked up from the facade on the first Execute and kept, and any other notification
 * name does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the online award requests to OnlineAwardProxy.
/// </summary>
public class OnlineAwardCommand : SimpleCommand
{
	private OnlineAwardProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (OnlineAwardProxy.NAME) as OnlineAwardProxy;
		}

		switch (notification.Name) {
		case "sGetOnlineAwardInfo":
			proxy.sGetOnlineAwardInfo ();
			break;
		case "sGetOnlineAward":
			proxy.sGetOnlineAward ();
			break;
		}
	}
}
