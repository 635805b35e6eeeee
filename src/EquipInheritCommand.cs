/*
 * Acts only on sEquipInherit, handing its body unchanged to the proxy, which reads it as a
 * Hashtable; the proxy is fetched once and cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the equipment inherit request to EquipInheritProxy.
/// </summary>
public class EquipInheritCommand : SimpleCommand
{
	private EquipInheritProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (EquipInheritProxy.NAME) as EquipInheritProxy;
		}

		switch (name) {
		case "sEquipInherit":
			proxy.sEquipInherit (body);
			break;
		}
	}
}
