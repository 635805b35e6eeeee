/*
 * Passes each mount reply to the mount panel of MountWindow with the body cast to its type, and
 * the panel money reply to the window itself. "UpdateMoney" only calls the panel's setMoneyLabel
 * and ignores the body.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the mount replies of MountProxy to the MountPanel of MountWindow.
/// </summary>
public class MountMediator : Mediator
{
	public new const string NAME = "MountMediator";

	public MountMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public MountWindow view {
		get { return ViewComponent as MountWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetMountInfo");
		list.Add ("rMountEvolution");
		list.Add ("rSitonMount");
		list.Add ("rGetOffMount");
		list.Add ("rChooseMount");
		list.Add ("R_PANEL_MONEY");
		list.Add ("UpdateMoney");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetMountInfo":
			// An "as" cast gives null instead of throwing, so a body of another type reaches the
			// panel as null.
			view.mountPanel.setData (body as MountInfoVO);
			break;
		case "rMountEvolution":
			view.mountPanel.returnEvolution (body as Proto51400402);
			break;
		case "rSitonMount":
			view.mountPanel.rSitOnMount ();
			break;
		case "rGetOffMount":
			view.mountPanel.rGetOffMount ();
			break;
		case "rChooseMount":
			// sChooseMount puts on the shape shown in the panel.
			view.mountPanel.rHuanxing ();
			break;
		case "R_PANEL_MONEY":
			view.setPanelMoney (body as Proto51400152);
			break;
		case "UpdateMoney":
			view.mountPanel.setMoneyLabel ();
			break;
		}
	}
}
