/*
 * Routes treasure-hunt and brave-shop notification names to the matching proxy request. Only two
 * of the requests receive the notification body.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class TreasureHuntCommand : SimpleCommand
{
	private TreasureHuntProxy proxy;
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		string name = notification.Name;
		System.Object body = notification.Body;
		if (this.proxy == null)
		{
			// The proxy is looked up on the first Execute and reused afterwards.
			this.proxy = (base.Facade.RetrieveProxy(TreasureHuntProxy.NAME) as TreasureHuntProxy);
		}
		// Names are matched exactly, and a name with no case is ignored.
		switch (name)
		{
		case "sOpenTreasureHunt":
			this.proxy.sOpenTreasureHunt();
			break;
		case "sDrawHuntOnce":
			this.proxy.sDrawHuntOnce();
			break;
		case "sDrawHuntTen":
			this.proxy.sDrawHuntTen();
			break;
		case "sDrawHuntFifty":
			this.proxy.sDrawHuntFifty();
			break;
		case "sTakeOutTreasureunt":
			this.proxy.sTakeOutTreasureHunt(body);
			break;
		case "sCloseTreasureHunt":
			this.proxy.sCloseTreasureHunt();
			break;
		case "sOpenBraveShop":
			this.proxy.sOpenBraveShop();
			break;
		case "sBuyBraveShopItem":
			this.proxy.sBuyTreasureHuntItem(body);
			break;
		case "sTreasureHuntStockInfo":
			this.proxy.sTreasureHuntStockInfo();
			break;
		}
	}
}
