/*
 * Passes "rCrystal_FactionList" replies to FactionListPopup.setData, with the body cast to
 * Proto50100633. The popup registers and removes this mediator itself.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;

public class FactionListMediator : Mediator
{
	public new const string NAME = "FactionListMediator";

	public FactionListMediator (object viewComponent)
		: base(NAME, viewComponent)
	{}

	public new FactionListPopup getView ()
	{
		return ViewComponent as FactionListPopup;
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rCrystal_FactionList");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		switch (name)
		{
		case "rCrystal_FactionList":
			// With "as", a body of any other type reaches setData as null.
			getView ().setData (body as Proto50100633);
			break;
		}
	}
}
