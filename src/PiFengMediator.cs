/*
 * Passes four notifications to PiFengWindow: the info body to setData, the upgrade response to
 * rUpgrade, the worn id to rWear, and a tips request to ShowCarvingTips.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;

public class PiFengMediator:Mediator
{
	public new const string NAME="PiFengMediator";
	
	public PiFengMediator(object viewComponent) : base(NAME, viewComponent) 
	{

	}
	
	public PiFengWindow view
	{
		get{ return ViewComponent as PiFengWindow;}
	}
	
	public override IList<string> ListNotificationInterests ()
	{
		IList<string> list=new List<string>();
		list.Add("rPiFengInfo");
		list.Add("rUpgradePiFeng");
		list.Add("rWearPiFeng");
		list.Add ("showPiFengCarvingTips");

		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		var type=notification.Name;
		var body=notification.Body;
		
		switch(type)
		{
		case "rPiFengInfo":
			view.setData (body);
			break;
		case "rUpgradePiFeng":
			view.rUpgrade(body as Proto51401721);
			break;
		case "rWearPiFeng":
			// The body is unboxed as int, so "rWearPiFeng" must carry a boxed int.
			view.rWear((int)body);
			break;
		case "showPiFengCarvingTips":
			view.ShowCarvingTips();
			break;
		}
	}
}
