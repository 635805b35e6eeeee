/*
 * Listens only for rInstrumentInfo and forwards its body, cast to a list of objects, to the
 * InstrumentWindow it was built with. A body of any other type reaches setData as null.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class InstrumentMediator : PureMVC.Patterns.Mediator
{
	new public const string NAME = "InstrumentMediator";

	public InstrumentMediator(object viewComponent) : base(NAME,viewComponent)
	{	
	}
		
	public InstrumentWindow getView()
	{
		return this.ViewComponent as InstrumentWindow;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> arr = new List<string>();
		arr.Add("rInstrumentInfo");

		return arr;
	}
	
	public override void HandleNotification(INotification  notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		switch (name)
		{
			case "rInstrumentInfo":
				getView ().setData(body as List<object>);
				break;
		}
	}
}
