/*
 * Mediator for FERankWindow whose interest list is empty, so PureMVC routes no notification to it
 * and the empty switch in HandleNotification does nothing.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
public class FERankMediator : Mediator
{
	public new const string NAME="FERankMediator";
	public FERankMediator(object viewComponent):base(NAME,viewComponent)
	{
	}
	public FERankWindow GetView()
	{
		return this.ViewComponent as FERankWindow;
	}
	public override IList<string> ListNotificationInterests()
	{
		var arr=new List<string>();
		return arr;
	}
	public override void HandleNotification(INotification notification)
	{
		string name=notification.Name;
		object obj=notification.Body;
		switch(name)
		{
		}
	}
}
