/*
 * Shows the lucky shop as a list of shop items together with the player's lucky score. OnStart
 * registers a mediator, and InitUI then builds the list, sends sShowLuckyShop, and adds a
 * frame-timer check that closes the window once RechargeLuckyUtil.showRechargeLucky is false.
 * SetData rebuilds the item list from a Proto51400014, and SetItemMoney updates one item from a
 * Proto51400015. destroy removes the timer and the mediator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class LuckyShopWindow: Window
{
	/// <summary>
	/// Holds the ShopItemVO rows shown in the list. SetData refills it, and SetItemMoney edits it
	/// in place.
	/// </summary>
	List<object> arr = new List<object>();
	private LuckyShopMediator mediator;

	private	UILabel lblScore;
	private DragList dragList;

	protected override void OnStart()
	{
		base.OnStart();
		this.setSize(978, 510);
		this.mediator = new LuckyShopMediator(this);
		AppFacade.getInstance().RegisterMediator(this.mediator);

		this.InitUI();
	}

	private void InitUI()
	{
		this.dragList = new DragList(this.content, new Vector4(442, -(483 - 252), 944+10, 430), DragList.Horizontal, "dragList");
		this.dragList.setCell<HunterShopItem>(206, 310, 3, 1, 102f, -(510 - 398));
		this.dragList.setLocation(55, -35, -1);
		this.dragList.setBarLocation(785, -(483 - 277), -1);
		this.dragList.isHorizontalPage = false;
		this.dragList.depth = this.getParentDepth() + 1;

		this.dragList.refresh();
		this.lblScore = UICreate.createNormalLabel(this.gameObject,
			"",
			39, -543,  300, 30, 20);
		this.lblScore.color = Color.black;

		AppFacade.getInstance().SendNotification("sShowLuckyShop");

		// checkClose stays registered with the default frame timer until destroy removes it.
		FrameTimerManager.getInstance("default").add(0, 0, checkClose, null);

	}



	public void checkClose()
	{
		if (!RechargeLuckyUtil.showRechargeLucky)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(ModuleName.LuckyShop, 0, ModuleParam.ACTION_CLOSE));
			OperateAlert.getInstance().show(LanUtil.getValue(111913));
		}
	}

	/// <summary>
	/// Matches the item by string id, updates only the first match, then resets the whole list; the
	/// list is refreshed even when no id matches. The score label and the player's stored
	/// lucky_price both take p.lucky.
	/// </summary>
	public void SetItemMoney(object obj)
	{
		Proto51400015 p = obj as Proto51400015;
		for (int i = 0; i < arr.Count; i++) {
			ShopItemVO vo = arr[i] as ShopItemVO;
			if (vo.id == p.id.ToString()) {
				vo.buyed_counts = p.count;
				break;
			}
		}
		this.dragList.setListData (arr);
		PlayerData.getInstance().data.moneyData.lucky_price = p.lucky;
		this.lblScore.text = "积分："+p.lucky;

		if (!RechargeLuckyUtil.showRechargeLucky)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(ModuleName.RechargeLucky, 0, ModuleParam.ACTION_CLOSE));
			OperateAlert.getInstance().show(LanUtil.getValue(111913));
		}
	}

	public void SetData(object obj)
	{
		Proto51400014 p = obj as Proto51400014;
		if (arr != null) {
			arr.Clear ();
		}

		ProtoExchangeInfo info;
		int len = p.exchange_set.Count;
		for (int i = 0; i < len; i++) {
			info = p.exchange_set[i];
			ShopItemVO vo = new ShopItemVO();
			// Every row is marked as a lucky-price item with counts 1 and an empty material list.
			// The id is stored as a string, so SetItemMoney compares ids as strings.
			vo.shopType = Convert.ToInt32(ShopConfig.LUCKY_PRICE);
			vo.id = info.id.ToString();
			vo.buyed_counts = info.buy;
			vo.maxBuyCount = info.limit;
			vo.lucky_price = info.score;
			vo.counts = 1;
			vo.bind = info.bind;
			vo.materialArr = new System.Collections.ArrayList();

			arr.Add (vo);
		}

		this.dragList.setListData (arr);
		PlayerData.getInstance().data.moneyData.lucky_price = p.lucky;
		this.lblScore.text = "积分："+p.lucky;
	}

	public override void destroy ()
	{
		FrameTimerManager.getInstance("default").remove(checkClose);
		base.destroy ();
		// The mediator is removed after the base destroy, using the name it registered under.
		AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);	
	}
}
