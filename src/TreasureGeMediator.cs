/*
 * Passes the treasure pavilion replies from TreasureGeProxy on to the TreasurePavilionWindow held
 * as view component. PureMVC hands HandleNotification only the names ListNotificationInterests
 * returns, so a new reply needs an entry in both.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the treasure pavilion replies to TreasurePavilionWindow.
/// </summary>
public class TreasureGeMediator : Mediator
{
	public new const string NAME = "TreasureGeMediator";

	public TreasureGeMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public TreasurePavilionWindow view {
		get { return ViewComponent as TreasurePavilionWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetTreasureInfo");
		list.Add ("rRefurbishTreasure");
		list.Add ("rBuyTreasure");
		list.Add ("rTreasureBuy");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetTreasureInfo":
			view.setData (body as Proto51400154);
			break;
		case "rRefurbishTreasure":
			view.updateSetData (body as Proto51400155);
			break;
		case "rBuyTreasure":
			view.updateBuyInfo (body as Proto51400156);
			break;
		// This is the pushed refresh info, which the proxy also keeps in
		// TreasurePavilionWindow._data120 so that a window built later can apply it.
		case "rTreasureBuy":
			view.setRefurbishInfo (body as Proto80100120);
			break;
		}
	}
}
