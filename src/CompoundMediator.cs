/*
 * Connects CompoundWindow to compound notifications by subscribing to both server replies and to
 * cell clicks, and hands each body to the matching window method.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;


public class CompoundMediator : Mediator
{
	public new const string NAME = "CompoundMediator";
	public CompoundMediator (object viewComponent):base(NAME,viewComponent)
	{
	}
	
	public CompoundWindow view
	{
		get{return ViewComponent as CompoundWindow;}
	}
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetCompoundInfo");
		list.Add ("rCompoundItem");
		list.Add ("CompoundItemClick");
		return list;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		switch (name) {
		// The reply body must be a Proto51401601, or the cast throws.
		case "rGetCompoundInfo":
			view.rGetCompoundInfo((Proto51401601)body);
			break;
		case "rCompoundItem":
			view.rCompoundItem(body);
			break;
		case"CompoundItemClick":
			view.UpdateItems(body);
			break;
		}
	}
}
