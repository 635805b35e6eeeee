/*
 * Routes PureMVC notifications to the TreasureHuntStock window it was registered with. Both
 * rSortWarehouse and sortTreasureHuntStock reload the warehouse container at its current page, and
 * rGetPackInfo does the same for the pack. The two item-update notifications pass their body as an
 * UpdateVO, which is null if the body has another type.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class TreasureHuntStockMediator : PureMVC.Patterns.Mediator
{
	public new const string NAME = "TreasureHuntStockMediator";

	public TreasureHuntStockMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	/// <summary>
	/// Resolves to null if the view component is not a TreasureHuntStock.
	/// </summary>
	public TreasureHuntStock view
	{
		get { return ViewComponent as TreasureHuntStock; }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("warehouseItemInitFinish");
		list.Add("packListItemInitFinish");
		list.Add("rSortWarehouse");
		list.Add("rGetPackInfo");
		list.Add("sortTreasureHuntStock");
		list.Add("RefreshPackItem");
        list.Add("UpdateTreasureHuntItem");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		Object data = notification.Body;
		switch (name)
		{
		case "warehouseItemInitFinish":
			view.TreasureHuntStockInitFinish();
			break;
		case "packListItemInitFinish":
			view.PackInitFinsh();
			break;
		case "rSortWarehouse":
			view.sortTreasureHuntStock();
			break;
		case "rGetPackInfo":
			view.sortPack();
			break;
		case "sortTreasureHuntStock":
			view.sortTreasureHuntStock();
			break;
		case "RefreshPackItem":
			view.updateItems(data as UpdateVO);
			break;
            case "UpdateTreasureHuntItem":
       			view.updateTreasureHuntItems(data as UpdateVO);
       			break;
		}
	}

}
