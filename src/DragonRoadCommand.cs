/*
 * Maps each of five dragon road notification names to the proxy method of the same name, passing
 * no body; other names do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the dragon road dungeon's requests to DragonRoadProxy.
/// </summary>
public class DragonRoadCommand : SimpleCommand
{
	private DragonRoadProxy proxy;

	public override void Execute (INotification notification)
	{
		// Looked up on first use and kept; the proxy must be registered before the first request
		// arrives.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (DragonRoadProxy.NAME) as DragonRoadProxy;
		}

		switch (notification.Name) {
		case "sBeginDragonRoad":
			proxy.sBeginDragonRoad ();
			break;
		case "sEnterDragonRoad":
			proxy.sEnterDragonRoad ();
			break;
		case "sDragonBoatDice":
			proxy.sDragonBoatDice ();
			break;
		case "sGetWardDragonroad":
			proxy.sGetWardDragonroad ();
			break;
		case "sClearCoolTimeRoad":
			proxy.sClearCoolTimeRoad ();
			break;
		}
	}
}
