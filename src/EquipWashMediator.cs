/*
 * Five notifications drive EquipWashWindow; the three wash replies hand their body to the window,
 * while the lock and pack notifications only trigger a refresh.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the wash replies, the lock changes and the pack updates to EquipWashWindow.
/// </summary>
public class EquipWashMediator : Mediator
{
	public new const string NAME = "EquipWashMediator";

	public EquipWashMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public EquipWashWindow view {
		get { return ViewComponent as EquipWashWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rEquipWashInfo");
		list.Add ("rEquipWash");
		list.Add ("rEquipWashSave");
		list.Add ("washlockNoti");
		list.Add ("RefreshPackItem");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rEquipWashInfo":
			view.setEquipData (body);
			break;
		case "rEquipWash":
			view.rWashEquip (body);
			break;
		case "rEquipWashSave":
			view.rWashSave (body);
			break;
		case "washlockNoti":
			// Neither washlockNoti nor RefreshPackItem passes its body on, since these window
			// methods take no argument, so any body they carry is ignored.
			view.refreshLock ();
			break;
		case "RefreshPackItem":
			view.updateMaterial ();
			break;
		}
	}
}
