using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Guild storage: the player's bag beside the storage, the take-outs left today, and buttons to
/// sort the storage, see the requests for goods and see the storage records. Opening and closing
/// tell the server, which locks the storage for one user at a time.
/// </summary>
public class FactionWarehouse : Window
{
	private PackListContainer packContainer;
	private UILabel lblTimes;
	private Button sortBtn;
	private Button applyBtn;
	private Button recordBtn;

	/// <summary>The bag container's layout: the bag beside a storage.</summary>
	private int PACK = 23;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "FactionWarehouse";

		GameObject packContainerHolder = new GameObject();
		packContainer = packContainerHolder.AddComponent<PackListContainer>();
		packContainerHolder.name = "packContainer";
		packContainerHolder.layer = content.layer;
		packContainerHolder.transform.parent = content.transform;
		packContainer.transform.localPosition = new Vector3(553, -95, 0);
		packContainer.setDepth(getParentDepth() + 2);
		packContainer.setPackItemsData(PACK, 0, 0);
		packContainer.setIsAllSale(false, false);

		lblTimes = UICreate.createLabel(content, "", 44, -495, 100, 30, 20);
		lblTimes.name = "lblTimes";

		sortBtn = UICreate.createButton(content, "", 200, -495, 120, 48, 22);
		sortBtn.name = "sortBtn";
		sortBtn.onClick = onSort;
		applyBtn = UICreate.createButton(content, "", 340, -495, 120, 48, 22);
		applyBtn.name = "applyBtn";
		applyBtn.onClick = onApply;
		recordBtn = UICreate.createButton(content, "", 480, -495, 120, 48, 22);
		recordBtn.name = "recordBtn";
		recordBtn.onClick = onRecord;

		refreshTimes();
		AppFacade.getInstance().SendNotification("sOpenFactionWarehouse");
		AppFacade.getInstance().SendNotification("sGetFactionWarehouseInfo");
	}

	/// <summary>Take-outs left out of the day's total, as FactionWarehouseUtil holds them.</summary>
	private void refreshTimes()
	{
		if (lblTimes != null)
			lblTimes.text = FactionWarehouseUtil.leftTimes + "/" + FactionWarehouseUtil.totleTimes;
	}

	private void onSort(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sSortFactionWarehouse");
	}

	private void onApply(GameObject go)
	{
		AskForGoodsWindow.getInstance().show();
		AppFacade.getInstance().SendNotification("sGetAskForGoodsList", 1);
	}

	private void onRecord(GameObject go)
	{
		AskForGoodsWindow.getInstance().show();
		AppFacade.getInstance().SendNotification("sGetFactionWarehouseRecords");
	}

	public override void destroy()
	{
		AppFacade.getInstance().SendNotification("sCloseFactionWarehouse");
		if (packContainer != null)
		{
			packContainer.dispose();
			packContainer = null;
		}
		base.destroy();
	}
}
