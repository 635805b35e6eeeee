/*
 * Maps five chest request names to WarehouseProxy calls. Every case except "sWarehouseInfo" passes
 * the body on as an object without checking it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards chest requests to WarehouseProxy.
/// </summary>
public class WarehouseCommand : SimpleCommand
{
	private WarehouseProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		// The proxy must already be registered under WarehouseProxy.NAME. Otherwise this stays
		// null and the calls below throw.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (WarehouseProxy.NAME) as WarehouseProxy;
		}

		switch (name) {
		case "sWarehouseInfo":
			proxy.sWarehouseInfo ();
			break;
		case "sPutInWarehouse":
			proxy.sPutInWarehouse (body);
			break;
		case "sSortWarehouse":
			proxy.sSortWarehouse (body);
			break;
		case "sEnableWarehouse":
			proxy.sEnableWarehouse (body);
			break;
		case "sTakeOutWarehouse":
			proxy.sTakeOutWarehouse (body);
			break;
		}
	}
}
