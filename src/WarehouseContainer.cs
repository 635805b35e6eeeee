using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The warehouse's cells (WarehouseUtil.warehouse), in pages of WarehouseItem, shown as the bag's
/// cells are (PackListContainer); its sort button sorts the warehouse.
/// </summary>
public class WarehouseContainer : PackListContainer
{
	protected override int maxPage { get { return 10; } }
	protected override int packType { get { return 5; } }

	protected override IDictionary getData ()
	{
		return WarehouseUtil.warehouse;
	}

	protected override int openCounts {
		get { return WarehouseUtil.warehouse != null ? WarehouseUtil.warehouse.Count : 0; }
	}

	protected override void setPageCell ()
	{
		dragList.setCell<WarehouseItem> (350, 448, 1, 1, 55f, -145);
	}

	protected override void getPageCells (ListCell page, out List<PackImage> images, out List<PackCellImage> bgs)
	{
		WarehouseItem item = page as WarehouseItem;
		images = item != null ? item.celllist : null;
		bgs = item != null ? item.bgarr : null;
	}

	protected override bool isPageInit (ListCell page)
	{
		WarehouseItem item = page as WarehouseItem;
		return item == null || item.isInit ();
	}

	protected override void initThisPage (ListCell page)
	{
		(page as WarehouseItem).initThisPage ();
	}

	/// <summary>The warehouse's own controls: its sort button.</summary>
	public void setWarehouse ()
	{
		createSortBtn ();
	}
}
