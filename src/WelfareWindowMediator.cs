/*
 * Routes five welfare notifications to WelfareWindow: the restore data, the gift packs and the
 * sign-in awards each go to their own method, and the rest go to refreshSign.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>Passes the restore, gift pack and sign-in replies to the window.</summary>
public class WelfareWindowMediator : Mediator
{
	public new const string NAME = "WelfareWindowMediator";

	public WelfareWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "showRestorePanelData", "setGiftPackList", "setDailySignPanelData", "rGetWelfare", "rGetWelfareIndex" };
	}

	public override void HandleNotification(INotification notification)
	{
		WelfareWindow view = ViewComponent as WelfareWindow;
		switch (notification.Name)
		{
		case "showRestorePanelData":
			view.showRestoreData();
			break;
		case "setGiftPackList":
			view.setGiftPackList(notification.Body);
			break;
		case "setDailySignPanelData":
			view.setDailySignPanelData(notification.Body);
			break;
		// The default case takes rGetWelfare and rGetWelfareIndex, and both only redraw the sign
		// cells already built.
		default:
			view.refreshSign();
			break;
		}
	}
}
