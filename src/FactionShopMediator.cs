/*
 * PureMVC mediator registered as "FactionShopMediator" that passes eight notifications on to a
 * FactionShopWindow view. It casts each body to the type its handler takes: a Hashtable for shop
 * info, a string id for item init, an UpdateVO for refresh and an int for bag selection. The other
 * four notifications carry no body.
 */
using System;
using System.Collections;
using AssemblyCSharp;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FactionShopMediator :Mediator
{
	public new const String NAME = "FactionShopMediator";
	
	public FactionShopMediator (System.Object viewComponent) : 
	base(FactionShopMediator.NAME, viewComponent)
	{

	}
	
	public new FactionShopWindow view
	{
		// Returns null if the view component is not a FactionShopWindow, and the handlers below
		// would then throw.
		get{ return this.ViewComponent as FactionShopWindow;}
	}
	
	public override IList<string> ListNotificationInterests()
	{
		var notifications = new List<string>();
		notifications.Add ("rGetFactionShopInfo");
		notifications.Add ("initFactionShopItem");
		notifications.Add ("rGetPackInfo");
		notifications.Add("rPackSort");
		notifications.Add("RefreshPackItem");
		notifications.Add ("UpdateMoney");
		notifications.Add ("onBagSelected");
		notifications.Add ("packListItemInitFinish");
		return notifications;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String notificationName = notification.Name;
		System.Object body = notification.Body;
		
        switch (notificationName)
		{
		case "rGetFactionShopInfo":
			// The Hashtable, string and int casts throw on a body of another type, while the
			// UpdateVO case uses as and passes null instead.
			view.returnLeftCount((Hashtable)body);
			break;
			
		case "initFactionShopItem":
			view.returnInitItem((string)body);
			break;

        case "rGetPackInfo":
            view.rGetPackInfo();
            break;
	
        case "rPackSort":
            view.rPackSort();
            break;
        case "RefreshPackItem":
            view.updateItems(body as UpdateVO);
            break;
		case "UpdateMoney":
			view.updateMoney();
			break;
		case "onBagSelected":
			view.updateSale((int)body);
			break;

		case "packListItemInitFinish"://初始化格子完成
			view.listItemInitOver();
			break;
        }
		
	}
	
}
