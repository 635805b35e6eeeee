/*
 * Sends "rPifengCarving" responses to CarvingWindow.rUpgrade with the response's insert list.
 * CarvingWindow registers this mediator in OnStart and removes it in destroy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class CarvingMediator:Mediator
{
	public new const string NAME = "CarvingMediator";
	public CarvingMediator(object viewComonent) : base(NAME, viewComonent)
	{
		
	}
	public CarvingWindow view
	{
		get{ return ViewComponent as CarvingWindow;}
	}
	public override IList<string> ListNotificationInterests ()
	{
		IList<string> list = new List<string> ();
		list.Add("rPifengCarving");
		return list;
	}
	public override void HandleNotification (INotification notification)
	{
		var type = notification.Name;
		var body = notification.Body;
		
		switch(type)
		{
		case "rPifengCarving":
			var obj = body as Proto.Proto51401722;
			// This expects the body to be a Proto51401722. Any other body makes obj null here.
			view.rUpgrade(obj.insert);
			break;
		}
	}
}
