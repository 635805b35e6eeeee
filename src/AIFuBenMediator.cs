/*
 * Binds the challenge window to the notification bus. A panel-info reply makes the window refill
 * itself from the shared data, and a scene change destroys the window.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class AIFuBenMediator : Mediator
{

	public new const string NAME = "AIFuBenMediator";
	
	
	public AIFuBenMediator(object viewComponent)
		: base(NAME, viewComponent)
	{
	}
	
	public AIFuBenWindow view
	{
		get
		{
			return ViewComponent as AIFuBenWindow;
		}
	}
	
	/**
	 * 需要的通知监听
	 * @return 
	 * 
	 */
	public override IList<string> ListNotificationInterests()
	{
		// Only these two names reach HandleNotification, so any case added there needs its name
		// listed here too.
		List<string> list = new List<string>();
		list.Add("R_AIFUBEN_INFO");
		list.Add("rSceneChanged");
		
		return list;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		var body = notification.Body;
		switch (name)
		{
		case "R_AIFUBEN_INFO":
			view.setData();
			break;
		case "rSceneChanged":
			view.destroy();
			break;
		}
	}
	
	
}
