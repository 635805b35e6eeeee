/*
 * Registered under NAME with the window as its view component. The mediator forwards each of its
 * two replies to the window, cast to the type that reply carries; a body of any other type reaches
 * the window as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using Proto;

/// <summary>
/// Routes the recharge lucky replies to RechargeLuckyWindow.
/// </summary>
public class RechargeLuckyMediator : Mediator
{
	public new const string NAME = "RechargeLuckyMediator";

	public RechargeLuckyMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public RechargeLuckyWindow view {
		get { return ViewComponent as RechargeLuckyWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rRechargeLuckyInfo");
		list.Add ("rLuckyPrizeInfo");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rRechargeLuckyInfo":
			view.setData (body as Proto50100043);
			break;
		case "rLuckyPrizeInfo":
			view.setPrizeInfo (body as Hashtable);
			break;
		}
	}
}
