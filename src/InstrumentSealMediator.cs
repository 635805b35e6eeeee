/*
 * Connects two notifications to InstrumentSealWindow. "InstrumentSealInfo" from a seal list cell
 * click goes to setData, and the proxy's "rInstrumentSeal" reply goes to setSeal as a decoded
 * Proto51403803; any other name is ignored.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using Proto;
using System.Collections;

public class InstrumentSealMediator :Mediator
{
	public const string NAME = "InstrumentSealMediator";

	public InstrumentSealMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public InstrumentSealWindow getView()
	{
		return ViewComponent as InstrumentSealWindow;
	}

	public override IList<string> ListNotificationInterests ()
	{
		IList<string>  notificationList = new List<string>();
		notificationList.Add ("InstrumentSealInfo");
		notificationList.Add ("rInstrumentSeal");
		return notificationList;
	}

	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object evt = notification.Body;
		switch(name)
		{
			case "InstrumentSealInfo":
				getView().setData(evt);
			break;
			case "rInstrumentSeal":
				// The as cast gives null when the body is not a Proto51403803.
				getView().setSeal(evt as Proto.Proto51403803);
			break;
		}
	}
}
