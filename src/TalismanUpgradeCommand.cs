using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the talisman upgrade requests to TalismanUpgradeProxy; wearing a talisman is the soul
/// proxy's request, which both talisman windows share.
/// </summary>
public class TalismanUpgradeCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		TalismanUpgradeProxy proxy = Facade.RetrieveProxy (TalismanUpgradeProxy.NAME) as TalismanUpgradeProxy;

		switch (notification.Name) {
		case "sGetTalismanUpgradeInfo":
			proxy.sGetTalismanUpgradeInfo ();
			break;
		case "sActivityTalismanUpgrade":
			proxy.sActivityTalismanUpgrade ((int)body);
			break;
		case "sUpgradeTalisman":
			proxy.sUpgradeTalisman (body);
			break;
		case "sChangeTalisman":
			(Facade.RetrieveProxy (TalismanSoulProxy.NAME) as TalismanSoulProxy).sChangeTalisman (body);
			break;
		}
	}
}
