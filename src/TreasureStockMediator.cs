/*
 * Routes seven notifications to the open TreasureStock window. Two of them signal that the
 * warehouse or pack list has finished initialising. Two others reload the warehouse at its current
 * page and one reloads the pack. The remaining two pass an UpdateVO body for single-item updates.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TreasureStockMediator:Mediator {
	
	public const string NAME = "TreasureStockMediator";
	
	public TreasureStockMediator(object viewComponent) : base(NAME, viewComponent) {
		
	}
	
	public TreasureStock view{
		get{
			return ViewComponent as TreasureStock;
		}
	}
	
	/// <summary>
	/// Seven names are listed, and both rSortWarehouse and sortTreasureStock reload the warehouse.
	/// </summary>
	public override IList<string> ListNotificationInterests() {
		
		List<string> lst = new List<string>();
		lst.Add("warehouseItemInitFinish");
		lst.Add("packListItemInitFinish");
		lst.Add("rSortWarehouse");
		lst.Add("rGetPackInfo");
        lst.Add("sortTreasureStock");
		lst.Add("RefreshPackItem");
        lst.Add("UpdateWarehoueItem");
		return lst;
	}
	
	public override void HandleNotification(INotification notification) {
		string name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
			case "warehouseItemInitFinish":
				view.TreasureStockInitFinish();
				break;
			case "packListItemInitFinish":
				view.PackInitFinsh();
				break;
			case "rSortWarehouse":
				view.sortTreasureStock();
				break;
			case "rGetPackInfo":
				view.sortPack();
				break;
            case "sortTreasureStock":
                view.sortTreasureStock();
                break;
			case "RefreshPackItem":
				// A body that is not an UpdateVO reaches the container as null.
				view.updateItems(body as UpdateVO);
				break;
            case "UpdateWarehoueItem":
                view.updateTreasureItems(body as UpdateVO);
                break;
		}
	}
}
