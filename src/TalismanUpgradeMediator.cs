/*
 * Each of the five names is handed to one TalismanUpgradeWindow method, with the body cast to the
 * type its sender puts in: TalismanVo for a click or an activation, a list for the info, the
 * proxy's Hashtable (passed on as object) for an upgrade, and bool for wearing.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the talisman upgrade replies and the talisman clicks to TalismanUpgradeWindow.
/// </summary>
public class TalismanUpgradeMediator : Mediator
{
	public new const string NAME = "TalismanUpgradeMediator";

	public TalismanUpgradeMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// The result is null if the view component is not a TalismanUpgradeWindow.
	/// </summary>
	public TalismanUpgradeWindow view {
		get { return ViewComponent as TalismanUpgradeWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("ClickTalisman");
		list.Add ("rGetTalismanUpgradeInfo");
		list.Add ("rActivityTalismanUpgrade");
		list.Add ("rUpgradeTalisman");
		list.Add ("rChangeTalisman");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		// With `as`, a body that is not a TalismanVo reaches SetData as null.
		case "ClickTalisman":
			view.SetData (body as TalismanVo);
			break;
		case "rGetTalismanUpgradeInfo":
			view.SetListData (body as List<object>);
			break;
		case "rActivityTalismanUpgrade":
			view.ActivityTalisman (body as TalismanVo);
			break;
		case "rUpgradeTalisman":
			view.UpdateData (body);
			break;
		// The body comes from TalismanSoulProxy; a null body makes the (bool) unboxing throw.
		case "rChangeTalisman":
			view.ChangeBtnState ((bool)body);
			break;
		}
	}
}
