/*
 * Window for moving items between the treasure-hunt warehouse and the player's pack. The two sit
 * side by side as containers that differ only in x position and pack type (38 and 0). OnStart
 * stores the instance in the static intance field, builds both containers, and requests the stock
 * through the sTreasureHuntStockInfo notification. It then registers TreasureHuntStockMediator,
 * which calls back into the internal methods here. destroy undoes this: it disposes the
 * containers, clears intance and removes the mediator by name.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class TreasureHuntStock : Window
{
	private int WAREHOUSE = 38;
	private int PACK = 0;
	private UILabel lblTips;
	private TreasureHuntContainer treasureHuntContainer;
	private PackListContainer packContainer;

	public static TreasureHuntStock intance;

	protected override void OnStart()
	{
		intance = this;
		initUI();
		AppFacade.getInstance().RegisterMediator(new TreasureHuntStockMediator(this));	
	}

	private void initUI(){

		// 大小
		setSize(978, 510);

		GameObject treasure = new GameObject();
		treasureHuntContainer = treasure.AddComponent<TreasureHuntContainer>();
		treasure.name = "treasureHuntContainer";
		treasure.layer = content.layer;
		treasure.transform.parent = content.transform;
		treasureHuntContainer.transform.localPosition = new Vector3(83, -103, 0);
		treasureHuntContainer.StartPositionX = -2;
		treasureHuntContainer.EndPositionX = 1.3f;
		treasureHuntContainer.setDepth(getParentDepth() + 2);
		// The first argument selects which item set the container loads; 38 is used for the
		// warehouse and 0 for the pack.
		treasureHuntContainer.setPackItemsData(WAREHOUSE, 0, 0);
		treasureHuntContainer.setIsAllSale(false, false);
		treasureHuntContainer.setPackBg(new Vector4(180f, -144f, 460f, 417f));
		treasureHuntContainer.setName();

		GameObject pack = new GameObject();
		packContainer = pack.AddComponent<PackListContainer>();
		pack.name = "packContainer";
		pack.layer = content.layer;
		pack.transform.parent = content.transform;
		packContainer.transform.localPosition = new Vector3(552, -103, 0);
		packContainer.StartPositionX = -2;
		packContainer.EndPositionX = 1.3f;
		packContainer.setDepth(getParentDepth() + 2);
		packContainer.setPackItemsData(PACK, 0, 0);
		packContainer.setIsAllSale(false, false);
		packContainer.setPackBg(new Vector4(180f, -144f, 460f, 417f));
		packContainer.setName();

		AppFacade.getInstance().SendNotification("sTreasureHuntStockInfo");
	}

	public override void destroy()
	{
		if (treasureHuntContainer != null)
		{
			treasureHuntContainer.dispose();
			treasureHuntContainer = null;
		}
		if (packContainer != null)
		{
			packContainer.dispose();
			packContainer = null;
		}

        // The openOnNpc flag is cleared on close, so the vipType check runs once per flagged
        // opening.
        if (WarehouseUtil.openOnNpc) {
            WarehouseUtil.openOnNpc = false;
            if (PlayerData.getInstance().data.vipType == 0) // 需要重新开启
                MainWinUtil.OpenFunction("Warehouse", false); // 不打开主窗口
        }
		intance = null;	
		// The name must match TreasureHuntStockMediator.NAME so the removal finds the mediator
		// registered in OnStart.
		AppFacade.getInstance().RemoveMediator("TreasureHuntStockMediator");
		base.destroy();
	}
	
	internal void TreasureHuntStockInitFinish()
	{
		treasureHuntContainer.listItemInitOver();
	}
	internal void PackInitFinsh()
	{
		packContainer.listItemInitOver();
	}
	/// <summary>
	/// Reloads the pack at its current page rather than resetting to the first.
	/// </summary>
	internal void sortPack()
	{
		packContainer.setPackItemsData(PACK, packContainer.currPage, 0);
	}
	internal void sortTreasureHuntStock()
	{
		treasureHuntContainer.setPackItemsData(WAREHOUSE, treasureHuntContainer.currPage, 0);
	}

	internal void updateItems(UpdateVO vo)
	{
		packContainer.updateItems(vo);
	}

	internal void updateTreasureHuntItems(UpdateVO vo)
	{
		treasureHuntContainer.updateItems(vo);
	}
}
