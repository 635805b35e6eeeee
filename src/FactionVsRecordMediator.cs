/*
 * Delivers the rFactionMyRecord reply, a Proto50401709 record, to the FactionVsRecordWindow given
 * as view component, through its setData.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using System.Runtime;

public class FactionVsRecordMediator : Mediator
{
	public const string NAME = "FactionVsRecordMediator";
	public FactionVsRecordMediator(System.Object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public FactionVsRecordWindow view
	{
		get { return (ViewComponent  as FactionVsRecordWindow); }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> lst = new List<string> ();

		lst.Add ("rFactionMyRecord");
		return lst;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "rFactionMyRecord":
			// A body of any other type is passed on as null.
			view.setData (body as Proto50401709);
			break;
		}
	}
}
