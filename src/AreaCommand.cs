/*
 * Maps seven arena notification names onto the send methods of AreaProxy. The proxy is looked up
 * once and kept in a field for later calls. Only sFightArea passes its body: the opponent's role
 * id, or null to fight the last opponent again.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the arena requests to AreaProxy.
/// </summary>
public class AreaCommand : SimpleCommand
{
	private AreaProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (AreaProxy.NAME) as AreaProxy;
		}

		switch (notification.Name) {
		case "sGetAreaInfo":
			proxy.sGetAreaInfo ();
			break;
		case "sGetAreaTimeMoney":
			proxy.sGetAreaTimeMoney ();
			break;
		case "sGetAreaTime":
			proxy.sGetAreaTime ();
			break;
		case "sFightArea":
			proxy.sFightArea (notification.Body);
			break;
		case "sAreaReward":
			proxy.sAreaReward ();
			break;
		case "sCloseArea":
			proxy.sCloseArea ();
			break;
		case "sGetAreaCoolTime":
			proxy.sGetAreaCoolTime ();
			break;
		}
	}
}
