/*
 * Connects PayWindow to PureMVC notifications. It subscribes to five names but acts on three,
 * forwarding VIP info, the server flag reply and gold changes to the window's setVipInfo, Pay and
 * updateGold. HandleNotification ignores the other two subscribed names.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using AssemblyCSharp;
using Proto;

public class PayMediator:PureMVC.Patterns.Mediator
{
	/// <summary>
	/// PayWindow.destroy uses this same string to remove the mediator.
	/// </summary>
	public const string NAME = "PayMediator";
	public PayMediator(System.Object viewComponent):base(NAME,viewComponent)
	{
	}

	public PayWindow GetView()
	{
		return ViewComponent as PayWindow;
	}

	public override System.Collections.Generic.IList<string> ListNotificationInterests()
	{
		List<string> notificationList = new List<string>();
		notificationList.Add("L_RefleshChargeStatus");
		notificationList.Add("L_RefleshChargeUIStyle");
		notificationList.Add("rVipInfo");
		notificationList.Add("rGetServerFlag");
		notificationList.Add("updateGold");
		return notificationList;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		string type = notification.Name;
		object body = notification.Body;
		switch (type) {
			case "rVipInfo":
				GetView ().setVipInfo ();
				break;
			case "rGetServerFlag":
				// The body must be a string; Pay stores it in ServerConfig.sign before the SDK
				// payment starts.
				GetView().Pay((string)body);
				break;
			case "updateGold":
				GetView().updateGold ();
				break;
		}
	}
}
