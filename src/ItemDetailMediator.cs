/*
 * PureMVC mediator for ItemDetailWindow. It registers fifteen notifications covering auction,
 * shop, buyback, pack, equipment, upgrade, mail and mall results. Every case in
 * HandleNotification, default included, only breaks, so receiving any of them changes nothing.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using AssemblyCSharp;

public class ItemDetailMediator : Mediator {
	public new const string NAME = "ItemDetailMediator";
	public ItemDetailMediator(object viewComponent):base(NAME, viewComponent){

	}

	/// <summary>
	/// Null when the view component is not an ItemDetailWindow.
	/// </summary>
	public ItemDetailWindow view{
		get{return ViewComponent as ItemDetailWindow;}
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string>();
		list.Add("rAuctionOnSale");
		list.Add("rAuctionOnBuy");
		list.Add("rContinueAuctionItem");
		list.Add("rGetBackAuctionItem");
		list.Add("rSellItem");
		list.Add("rShopBuy");
		list.Add("rBuyback");
		list.Add("rDropPackItem");
		list.Add("rGetonEquip");
		list.Add("rGetoffEquip");
		list.Add("sPutItemInMail");
		list.Add("rExUpgradeEquip");
		list.Add("rUsePackItem");
		list.Add("rMallPresent");
		list.Add("rMallBuy");
		return list;
	}

	public override void HandleNotification (INotification notification) 
	{
		string name = notification.Name;
		object obj = notification.Body;
		
		// Cases mirror the names from ListNotificationInterests. Reacting to a new notification
		// needs both a list entry there and code in a case here.
		switch (name) 
		{	
			case "rAuctionOnSale":
			{
				break;
			}
			case "rAuctionOnBuy":
			{
				break;
			}
			case "rContinueAuctionItem":
			{
				break;
			}
			case "rGetBackAuctionItem":
			{
				break;
			}
			case "rSellItem":
			{
				break;
			}
			case "rShopBuy":
			{
				break;
			}
			case "rBuyback":
			{
				break;
			}
			case "rDropPackItem":
			{
				break;
			}
			case "rGetonEquip":
			{
				break;
			}
			case "rGetoffEquip":
			{
				break;
			}
			case "rExUpgradeEquip":
			{
				break;
			}
			case "rUsePackItem":
			{
				break;
			}
			case "sPutItemInMail":
			{
				break;
			}
			case "rMallPresent":
			{
				break;
			}
			case "rMallBuy":
			{
				break;
			}
			default:
			{
				break;
			}
		}
	}
}
