/*
 * Forwards three notifications to FuBenListWindow under a name the caller gives: the list reply as
 * Proto50400918, the add-times result as an int and the dungeon pick as raw data.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the copy-dungeon list replies of FuBenProxy and the window's own dungeon pick (sClickFuben)
/// to FuBenListWindow.
/// </summary>
public class FuBenListMediator : Mediator
{
	public FuBenListMediator (string mediatorName, object viewComponent) : base (mediatorName, viewComponent)
	{
	}

	public FuBenListWindow view {
		get { return ViewComponent as FuBenListWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rFubenList");
		list.Add ("rFubenAddTimes");
		list.Add ("sClickFuben");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rFubenList":
			view.setFubenList (body as Proto50400918);
			break;
		case "rFubenAddTimes":
			// The cast unboxes directly, so the body must be a boxed int; a null body or one of
			// another type throws here.
			view.onTimeResult ((int)body);
			break;
		case "sClickFuben":
			view.onSelectChange (body);
			break;
		}
	}
}
