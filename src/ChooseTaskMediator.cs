/*
 * Routes the rTrialTaskInfo reply to the ChooseTaskWindow it wraps, passing the body as a
 * Proto.Proto51400347 to its setData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class ChooseTaskMediator : PureMVC.Patterns.Mediator
{
	
	/// <summary>
	/// The window removes this mediator by the same string, so the two must stay equal.
	/// </summary>
	public new const string NAME = "ChooseTaskMediator";
	
	public ChooseTaskMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public ChooseTaskWindow getView()
	{
		return ViewComponent as ChooseTaskWindow;
	}
	
	/// <summary>
	/// Only rTrialTaskInfo is subscribed; no other name reaches HandleNotification.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		
		list.Add("rTrialTaskInfo");
		
		return list;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		
		switch(name)
		{
			
		case "rTrialTaskInfo":
			getView().setData(body as Proto.Proto51400347);
			break;
			
		}
		
	}
	
}
