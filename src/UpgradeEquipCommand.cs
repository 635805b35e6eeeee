/*
 * Turns the two upgrade request names into calls on UpgradeEquipProxy. The proxy is fetched from
 * the facade only while this instance has none, and any other name does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the equipment upgrade requests to UpgradeEquipProxy.
/// </summary>
public class UpgradeEquipCommand : SimpleCommand
{
	private UpgradeEquipProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (UpgradeEquipProxy.NAME) as UpgradeEquipProxy;
		}

		switch (name) {
		case "sGetUpgradeEquipInfo":
			proxy.sGetUpgradeEquipInfo ();
			break;
		case "sUpgradeEquip":
			proxy.sUpgradeEquip (body);
			break;
		}
	}
}
