/*
 * Routes four PureMVC notifications to the SwornWindow it wraps. The two server replies carry a
 * decoded protobuf body for one of the tabs, while the return and tips notifications carry none.
 * SwornWindow registers it on start and removes it by NAME on destroy.
 */
using System;
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using AssemblyCSharp;
public class SwornMediator:Mediator
{
	public const String NAME = "SwornMediator";
	public SwornMediator(System.Object viewComponent):base("SwornMediator",viewComponent)
	{
	}
	public SwornWindow view{
		get{return (ViewComponent as SwornWindow);}
	}
	public override IList<string> ListNotificationInterests ()
	{
		List<string> interests = new List<string>();
		interests.Add("rOpenSwornPanel");
		interests.Add("returnSwornPanel");
		interests.Add("rOpenSwornMissionPanel");
		interests.Add("sSwornShowTips");
		return interests;
	}
	public override void HandleNotification (INotification notification)
	{
		String notificationName = notification.Name;
		System.Object body = notification.Body;
		switch(notificationName){
			case "rOpenSwornPanel":
				// The body is cast with as, so a body of another type reaches the view as null.
				view.setSwornPanel(body as Proto50101702);
				break;
			case "returnSwornPanel":
				view.returnSwornPanel();
				break;
			case "rOpenSwornMissionPanel":
				view.setSwornMissionPanel(body as Proto50101707);
				break;
			case "sSwornShowTips":
				view.showTips();
				break;
		}
	}
}
