/*
 * Passes five mall notifications to MallWindow. rGetMallInfo carries MallProxy's Hashtable of
 * every category fetched so far, together with the activity fields. rMallBuy comes from MallProxy
 * without a body, so refreshLeftNum receives null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the mall replies, the item clicks and the purchase details to MallWindow.
/// </summary>
public class MallMediator : Mediator
{
	public new const string NAME = "MallMediator";

	public MallMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public MallWindow view {
		// This getter is null if the view component is not a MallWindow, and any notification then
		// throws.
		get { return ViewComponent as MallWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetMallInfo");
		list.Add ("UpdateMoney");
		list.Add ("clickMallList");
		list.Add ("buyInfo");
		list.Add ("rMallBuy");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetMallInfo":
			view.setData (body);
			break;
		case "UpdateMoney":
			// The body is ignored here; the window reads the money values itself.
			view.setMoney ();
			break;
		case "clickMallList":
			view.setClickMallItem (body);
			break;
		case "buyInfo":
			view.setBuyInfo (body);
			break;
		case "rMallBuy":
			view.refreshLeftNum (body);
			break;
		}
	}
}
