/*
 * A window that shows a warehouse container and a pack container side by side. On start it records
 * itself in the static intance field, builds both containers, registers TreasureStockMediator and
 * hides TreasureWindow.centerFrameEffect. initUI asks for stock data through a notification, then
 * nudges the pack's money labels after a short wait. The mediator calls the internal methods to
 * finish list setup, reload a container at its current page, or update single items. destroy
 * undoes each step of OnStart.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
public class TreasureStock : Window
{
    private UILabel lblTips;
    private TreasureContainer treasureContainer;
    private PackListContainer packContainer;
	public static TreasureStock intance;
	protected override void OnStart()
	{
		// intance stays set while the window is open, and destroy clears it.
		intance = this;
		StartCoroutine(initUI());
		AppFacade.getInstance().RegisterMediator(new TreasureStockMediator(this));
		if (TreasureWindow.centerFrameEffect != null)
			TreasureWindow.centerFrameEffect.gameObject.SetActive(false);
	}

	/// <summary>
	/// These values are passed as the first argument of setPackItemsData, so each container loads
	/// its own item set.
	/// </summary>
	int WAREHOUSE = 26;
	int PACK = 0;
	IEnumerator initUI()
	{
		setSize(978,510);
		GameObject tc = new GameObject();
		treasureContainer = tc.AddComponent<TreasureContainer>();
		tc.name = "treasureContainer";
		tc.layer = content.layer;
		tc.transform.parent = content.transform;
		treasureContainer.transform.localPosition = new Vector3(83, -95, 0);
		treasureContainer.StartPositionX = -15;
		treasureContainer.EndPositionX = 1.3f;
		treasureContainer.setDepth(getParentDepth() + 2);
		treasureContainer.setPackItemsData(WAREHOUSE,0,0);
		treasureContainer.setIsAllSale(false);
		treasureContainer.setPackBg(new Vector4(180, -150, 460, 404));
		treasureContainer.setName();

		GameObject pc = new GameObject();
		packContainer = pc.AddComponent<PackListContainer>();
		pc.name = "packContainer";
		pc.layer = content.layer;
		pc.transform.parent = content.transform;
		packContainer.transform.localPosition = new Vector3(552, -95, 0);
		packContainer.StartPositionX = -15;
		packContainer.EndPositionX = 1.3f;
		packContainer.setDepth(getParentDepth() + 2);
		packContainer.setPackItemsData(PACK, 0, 0);
		packContainer.setIsAllSale(false);
		packContainer.setPackBg(new Vector4(180, -150, 460, 404));
		packContainer.setName();
		// The stock data is requested only after both containers exist, so the replies that reach
		// the mediator have a view to update.
		AppFacade.getInstance().SendNotification("sTreasureStockInfo");
		// After a 0.1 second wait, the named money children are moved up 7 units. Transform.Find
		// returns null for a missing child, which would throw here.
		yield return new WaitForSeconds(0.1f);
		string[] item = new string[] {"moneyBg_1_1", "money_0", "copperText", "moneyBg_1_0", "money_1", "bindCopperText"};
		for (int i = 0; i < item.Length; i++) {
			Transform tmp = packContainer.transform.Find("money/" + item[i]);
			tmp.localPosition = tmp.localPosition + new Vector3(0, 7, 0);
		}
    }

    public override void destroy()
    {
		// Shows the effect again that OnStart hid.
		if (TreasureWindow.centerFrameEffect != null)
			TreasureWindow.centerFrameEffect.gameObject.SetActive(true);
        if (treasureContainer != null)
        {
            treasureContainer.dispose();
            treasureContainer = null;
        }
        if (packContainer != null)
        {
            packContainer.dispose();
            packContainer = null;
        }
        // When the window was opened from an NPC, the flag is cleared. For a vipType of 0, the
        // warehouse function is then also switched off.
        if (WarehouseUtil.openOnNpc) {
			WarehouseUtil.openOnNpc = false;
            if (PlayerData.getInstance().data.vipType == 0)
                MainWinUtil.OpenFunction("Warehouse", false);
        }
		intance = null;
		// The name must match TreasureStockMediator.NAME, or the mediator stays registered.
		AppFacade.getInstance().RemoveMediator("TreasureStockMediator");
        base.destroy();
    }

	internal void TreasureStockInitFinish(){
		treasureContainer.listItemInitOver();
	}
	internal void PackInitFinsh() {
		packContainer.listItemInitOver();
	}

    internal void sortPack()
    {
        // Reloads the pack while keeping its current page.
        packContainer.setPackItemsData(PACK, packContainer.currPage, 0);
    }
    internal void sortTreasureStock()
    {
        // Reloads the warehouse while keeping its current page.
        treasureContainer.setPackItemsData(WAREHOUSE, treasureContainer.currPage, 0);
    }
    internal void updateItems(UpdateVO vo)
    {
        packContainer.updateItems(vo);
    }
    internal void updateTreasureItems(UpdateVO vo)
    {
        treasureContainer.updateItems(vo);
    }
}
