/*
 * Mediator joining the facade to PeakVsTeamInfoWindow. It listens only for "rPeakTeamInfo" and
 * passes the body, cast to Proto50101510, to the window's setData. The window registers it on
 * start and removes it by NAME on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using AssemblyCSharp;
using Proto;


public class PeakVsTeamInfoMediator:Mediator
{
	public const string NAME = "PeakVsTeamInfoMediator"; 
	

	public PeakVsTeamInfoMediator(object viewComponent):base(NAME,viewComponent)
	{
	}
	
	public PeakVsTeamInfoWindow view
	{
		get { return  ViewComponent as PeakVsTeamInfoWindow; }
	}
		
	public override IList<string> ListNotificationInterests()
	{
		IList<string> list = new List<string>();
		list.Add("rPeakTeamInfo");
		return list;
	}
	
		
	public override void HandleNotification( INotification notification )
	{
		string name = notification.Name;
		object obj  = notification.Body;
		switch (name)
		{
			case "rPeakTeamInfo":
				// A body of another type reaches setData as null.
				view.setData(obj as Proto50101510);
				break;
		}

	}
	 

}
