/*
 * Listens for rPeakMyRecord instead and hands the same Proto50401709 type to a
 * FactionVsRecordWindow, under its own NAME, so that PureMVC can hold both record mediators at
 * once.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using System.Runtime;

public class FactionVsRecordMediator2 : Mediator
{
	public const string NAME = "FactionVsRecordMediator2";
	public FactionVsRecordMediator2(object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public FactionVsRecordWindow view
	{
		get { return (ViewComponent  as FactionVsRecordWindow); }
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> lst = new List<string> ();
		
		lst.Add ("rPeakMyRecord");
		return lst;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "rPeakMyRecord":
			// As in the other record mediator, a body of another type reaches setData as null.
			view.setData (body as Proto50401709);
			break;
		}
	}
}
