using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the world boss entry to WorldBossProxy.
/// </summary>
public class WorldBossCommand : SimpleCommand
{
	private WorldBossProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (WorldBossProxy.NAME) as WorldBossProxy;
		}

		switch (notification.Name) {
		case "sEnterWorldBoss":
			proxy.sEnterWorldBoss ();
			break;
		}
	}
}
