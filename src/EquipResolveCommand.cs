/*
 * Maps s_ResolveEquip and sEquipBind to the proxy, passing each Hashtable body unchanged; the
 * resolve name has an underscore the bind name lacks, and other names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the equipment resolve and bind requests to EquipResolveProxy.
/// </summary>
public class EquipResolveCommand : SimpleCommand
{
	private EquipResolveProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (EquipResolveProxy.NAME) as EquipResolveProxy;
		}

		switch (name) {
		case "s_ResolveEquip":
			proxy.sResolveEquip (body);
			break;
		case "sEquipBind":
			proxy.sEquipBind (body);
			break;
		}
	}
}
