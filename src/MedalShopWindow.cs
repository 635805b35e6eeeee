/*
 * Shows the medal shop's item list and the player's medal points. OnStart registers a
 * MedalShopMediator, then InitUI builds the list and the label and requests the medal shop's
 * items. The mediator passes the list to SetData. destroy removes the mediator after the base
 * teardown.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Object = UnityEngine.Object;

public class MedalShopWindow: Window
{	
	private MedalShopMediator mediator;
	
	private	UILabel lblScore;
	private DragList dragList;

	protected override void OnStart()
	{
		base.OnStart();
		this.setSize(978, 510);
		this.mediator = new MedalShopMediator(this);
		AppFacade.getInstance().RegisterMediator(this.mediator);	
		
		this.InitUI();
	}
	
	private void InitUI()
	{
		// The list is a 954x430 view laid out as cells of 206x310, three across and one down.
		this.dragList = new DragList(this.content, new Vector4(442, -(483 - 252), 954, 430), DragList.Horizontal, "dragList");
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
		this.SetMoney();
		AppFacade.getInstance().SendNotification("sGetNpcShopInfo", int.Parse (ShopConfig.MEDAL));
	}

	/// <summary>
	/// Reads the medal points from PlayerData and also requests the medal shop list again, so each
	/// UpdateMoney refreshes both the label and, through the rBuybackOtherList handling, the items.
	/// </summary>
	public void SetMoney()
	{
		AppFacade.getInstance ().SendNotification ("sGetNpcShopInfo",int.Parse (ShopConfig.MEDAL));
		this.lblScore.text = "战勋点数："+PlayerData.getInstance().data.moneyData.medal.ToString();
	}

	public void SetData(List<object> list)
	{
		dragList.setListData (list);
	}

	public override void destroy ()
	{
		base.destroy ();
		AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);	
	}
}
