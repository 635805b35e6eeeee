/*
 * Builds the warehouse window, which shows the warehouse grid and the player's pack side by side,
 * and registers a WarehouseMediator; its internal methods reload or update either container. It
 * also drives the unlocking of pack cells. An open-info reply sets the cell's cost and cooldown,
 * and the player then confirms. A successful unlock reloads the pack and asks for info on the next
 * cell. The window registers with the cool-down manager so that notifyCooling can draw the cell
 * timer, and destroy disposes both containers and removes the mediator.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class WarehouseWindow : Window,ICoolDown{
	
	private UILabel lblTips;
	private ButtonList buttonList;
	private int WAREHOUSE = 22;
	private int PACK = 23;
	private WarehouseContainer warehouse;
	private PackListContainer packContainer;
	private UISprite cut;
	/// <summary>
	/// Cell index from the latest open-info reply, kept so that the confirm callback
	/// sendCellCostNoti can still use it after the alert closes.
	/// </summary>
	private int tempCellIndex;
	protected override void OnStart () {
		initUI ();
		GlobalVar.coolManager.registerCoolDown(this);
		AppFacade.getInstance().RegisterMediator(new WarehouseMediator(this));
	}

	void initUI () {
		this.setSize(978,510);
		GameObject btns = null;

		// The tab button list is built only when the window was not opened from an NPC.
		if (!WarehouseUtil.openOnNpc)
		{
			btns = new GameObject("ButtonList");
			buttonList=btns.AddComponent<ButtonList>();
			btns.layer=content.layer;
			btns.transform.parent=content.transform;
			buttonList.gameObject.transform.localPosition=new Vector3(-127,-7,0);
			buttonList.setType(6,"Warehouse");
		}

		string tipStr = LanUtil.getValue(100582);
		lblTips = UICreate.CreateUnderlineLabel(content,tipStr,44,-495,new UIEventListener.VoidDelegate(OnTipsClick),100,30,20);
		lblTips.name = "lblTips";
		cut = UICreate.createUISprite (content,"cutoffRule3", 498, -280);
		cut.SetDimensions (2,439);
		cut.depth = 5;
		//warhouse
		GameObject warehouseContainer = new GameObject();
		warehouse = warehouseContainer.AddComponent<WarehouseContainer>();
		warehouseContainer.name = "warehouse";
		warehouseContainer.layer=content.layer;
		warehouseContainer.transform.parent=content.transform;
		warehouse.transform.localPosition = new Vector3(84,-95,0);
		warehouse.StartPositionX = -2;
		warehouse.EndPositionX = 1.3f;
		warehouse.setDepth(getParentDepth()+2);
		warehouse.setPackItemsData(WAREHOUSE,0,0);
		warehouse.setWarehouse();
        warehouse.setPackBg(new Vector4(180,-150,460,404));
        warehouse.setName();


		//package
		GameObject packContainerHolder = new GameObject();
		packContainer = packContainerHolder.AddComponent<PackListContainer>();
		packContainerHolder.name = "packContainer";
		packContainerHolder.layer=content.layer;
		packContainerHolder.transform.parent=content.transform;
		packContainer.transform.localPosition = new Vector3(553,-95,0);
		packContainer.StartPositionX = -15;
		packContainer.EndPositionX = 1.3f;
		packContainer.setDepth(getParentDepth()+2);
		packContainer.setPackItemsData(PACK,0,0);
		packContainer.setIsAllSale(false,false);
        packContainer.setPackBg(new Vector4(180,-150,460,404));

		
		UISprite titleBg1 = UICreate.createUISprite(packContainerHolder.gameObject,"titleBg1", 181, 32);
		titleBg1.SetDimensions (216,28);
		
		UILabel allExpLbl = UICreate.createNormalLabel(titleBg1.gameObject,LanUtil.getValue(110413),-36,9,100,30);
		allExpLbl.color = new Color32(255,247,201,255);
	}

	public void rGetPackCellOpenInfo(object data)
	{
		Hashtable ht = data as Hashtable;
		tempCellIndex = (int)ht["index"];
		// The Hashtable must hold int values for index, goldCost, leftTime and totalTime and a
		// bool for fromClick; a missing key or a different type makes the cast throw.
		packContainer.setUnUSEBGCoolDown((int)ht["index"],(int)ht["goldCost"],3);

		if(tempCellIndex == PackListUtil.getInstance().packCounts)	{		//只有第一个解锁的格子需要查询是否处于cd状态
			//开始冷却
			GlobalVar.coolManager.startCoolDown(PackConfig.PACKCELLWAITCD,(int)ht["leftTime"],1,(int)ht["totalTime"]);
		}

		// Replies requested by rOpenPackCell carry fromClick false, so they only refresh the cell
		// display and never prompt the player.
		if((bool)ht["fromClick"])//执行来自客户端点击
		{
			if((int)ht["leftTime"] > 0)//等待cd
			{
				MyAlert alert = MyAlert.getInstance();
				alert.showWindow(string.Format(LanUtil.getValue("100206"),TimeTransform.getInstance().transSeconds6((int)ht["leftTime"]),ht["goldCost"],ht["addexp"]),sendCellCostNoti);
			}
			else//立即加成
			{
				sendCellCostNoti();
			}
		}
	}

	private void sendCellCostNoti()
	{
		Hashtable sendData = new Hashtable();
		sendData.Add("packType",2);
		sendData.Add("index",tempCellIndex);
		AppFacade.getInstance().SendNotification("sOpenPackCell",sendData);
	}

	public void rOpenPackCell()
	{
		// After an unlock the pack page is reloaded and the waiting timer is cleared. Info is then
		// requested for the next locked cell, whose index equals the new packCounts, until the
		// pack reaches PACK_MAX_CAPACITY.
		this.packContainer.setPackItemsData(0,packContainer.currPage,0);
		GlobalVar.coolManager.clearCoolByID(PackConfig.PACKCELLWAITCD);

		//开放提示格子

		if (PackListUtil.getInstance().packCounts < PackConfig.PACK_MAX_CAPACITY)
		{
			Hashtable sendData = new Hashtable();
			sendData.Add("packType",2);
			sendData.Add("index",PackListUtil.getInstance().packCounts);
			sendData.Add("fromClick",false);
			AppFacade.getInstance().SendNotification("sGetPackCellOpenInfo",sendData);
		}

	}

	public void notifyCooling(string id,int percent, int remainTime, int totalTime)
	{
		if(packContainer == null)
			return;
		// The cell waiting timer is drawn only while the pack shows data index 0; all other timers
		// pass through.
		if(packContainer.currDataIndex != 0 && id == PackConfig.PACKCELLWAITCD)
			return;
		packContainer.setCellCoolDown(id,percent,remainTime,totalTime);
	}



	void OnTipsClick(GameObject go){
		TipsPanel.getInstance().ShowWindow(LanUtil.getValue(107701),LanUtil.getValue(100582),260,300,20);
	}
	
	public override void destroy(){
		if (warehouse != null)
		{
			warehouse.dispose();
			warehouse = null;
		}
		if(packContainer != null)
		{
			packContainer.dispose();
			packContainer = null;
		}
		// Closing a window opened from an NPC resets the flag; for a player whose vipType is 0 it
		// also hides the Warehouse entry on the main menu.
		if (WarehouseUtil.openOnNpc)
		{
			WarehouseUtil.openOnNpc = false;
			if(PlayerData.getInstance().data.vipType == 0)//非会员关闭状态下需要关掉主界面菜单
			{
				MainWinUtil.OpenFunction("Warehouse",false);
			}
		}

		// Undoes the RegisterMediator call made in OnStart.
		AppFacade.getInstance().RemoveMediator("WarehouseMediator");
		base.destroy();
	}
	internal void refreshWarehouse()
	{
		warehouse.setPackItemsData(WAREHOUSE,warehouse.currPage,0);
	}

	internal void updateItems(UpdateVO vo)
	{
		packContainer.updateItems(vo);
	}
	internal void updateWarehouseItems(UpdateVO vo)
	{
		warehouse.updateItems(vo);
	}
	
	internal void WarehouseInitFinish()
	{
		warehouse.listItemInitOver();
	}
	
	internal void PackInitFinsh()
	{
		packContainer.listItemInitOver();
	}
	internal void sortPack()
	{
		packContainer.setPackItemsData(PACK,packContainer.currPage,0);
	}
	internal void sortWarehouse()
	{
		warehouse.setPackItemsData(WAREHOUSE,warehouse.currPage,0);
	}
}
