/*
 * Subscribes WarehouseWindow to eight notifications covering both its chest cells and the player's
 * pack. These are the page-build signals, the sort and pack info replies, item updates, and
 * pack-cell opening.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the chest and pack notifications to WarehouseWindow.
/// </summary>
public class WarehouseMediator : Mediator
{
	public new const string NAME = "WarehouseMediator";

	public WarehouseMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public WarehouseWindow view {
		get { return ViewComponent as WarehouseWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		// Each WarehouseItem sends this from createChildren, whether or not it built its cells at
		// once.
		list.Add ("warehouseItemInitFinish");
		list.Add ("packListItemInitFinish");
		list.Add ("rSortWarehouse");
		list.Add ("rGetPackInfo");
		list.Add ("RefreshPackItem");
		list.Add ("UpdateWarehoueItem");
		list.Add ("rGetPackCellOpenInfo");
		list.Add ("rOpenPackCell");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "warehouseItemInitFinish":
			view.WarehouseInitFinish ();
			break;
		case "packListItemInitFinish":
			view.PackInitFinsh ();
			break;
		case "rSortWarehouse":
			view.sortWarehouse ();
			break;
		// A pack info reply makes the window re-sort the pack side.
		case "rGetPackInfo":
			view.sortPack ();
			break;
		case "RefreshPackItem":
			// Both update cases cast with as, so a body of another type reaches the window as
			// null.
			view.updateItems (body as UpdateVO);
			break;
		case "UpdateWarehoueItem":
			view.updateWarehouseItems (body as UpdateVO);
			break;
		case "rGetPackCellOpenInfo":
			view.rGetPackCellOpenInfo (body);
			break;
		case "rOpenPackCell":
			view.rOpenPackCell ();
			break;
		}
	}
}
