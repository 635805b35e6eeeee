/*
 * Matches the notification name and passes the body on where a request needs one: the
 * ask-for-goods list, putting in, taking out and checking goods; the rest ignore it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards faction warehouse requests to FactionWarehouseProxy.
/// </summary>
public class FactionWarehouseCommand : SimpleCommand
{
	private FactionWarehouseProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		// Looked up once and kept; the proxy must be registered first, or the lookup gives null.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FactionWarehouseProxy.NAME) as FactionWarehouseProxy;
		}

		switch (name) {
		case "sGetFactionWarehouseInfo":
			proxy.sGetFactionWarehouseInfo ();
			break;
		case "sGetAskForGoodsList":
			proxy.sGetApplyGoodsList (body);
			break;
		case "sSortFactionWarehouse":
			proxy.sSortFactionWarehose ();
			break;
		case "sPutInFactionWarehouse":
			proxy.sPutInFactionWarehouse (body);
			break;
		case "sTakeOutFactionWarehouse":
			proxy.sTakeOutFactionWarehouse (body);
			break;
		// The notification name and proxy method differ here: sApplyGoods calls sCheckApplyGoods.
		case "sApplyGoods":
			proxy.sCheckApplyGoods (body);
			break;
		case "sGetFactionWarehouseRecords":
			proxy.sGetFactionWarehouseRecords ();
			break;
		case "sOpenFactionWarehouse":
			proxy.sOpenFactionWarehouse ();
			break;
		case "sCloseFactionWarehouse":
			proxy.sCloseFactionWarehouse ();
			break;
		}
	}
}
