/*
 * Passes four notifications to ActivityWindow. The full activity list and an updated list go to
 * separate setters with the body as it came. A list click carries an int body, which goes to
 * setActDetail. The welkin qualification reply only refreshes the join button and does not use its
 * body.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the activity list replies of ActivityProxy, its welkin qualification reply and the list
/// clicks to ActivityWindow.
/// </summary>
public class ActivityMediator : Mediator
{
	public new const string NAME = "ActivityMediator";

	public ActivityMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public ActivityWindow view {
		get { return ViewComponent as ActivityWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetActivityListInfo");
		list.Add ("updateActivityList");
		list.Add ("clickActivityList");
		list.Add ("r_GetTowardsWelikinQulify");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetActivityListInfo":
			view.setListData (body);
			break;
		case "updateActivityList":
			view.refreshListData (body);
			break;
		case "clickActivityList":
			// The body must be a boxed int, or the cast throws.
			view.setActDetail ((int)body);
			break;
		case "r_GetTowardsWelikinQulify":
			view.setJoinBtn ();
			break;
		}
	}
}
