/*
 * Subscribes an UpgradeEquipWindow to four notifications and hands each one to a window method.
 * Only the equipment data and the upgrade reply carry a body. The money and pack updates make the
 * window read its state again.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the upgrade replies, the picked equipment and the money and pack updates to
/// UpgradeEquipWindow.
/// </summary>
public class UpgradeEquipMediator : Mediator
{
	public new const string NAME = "UpgradeEquipMediator";

	public UpgradeEquipMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public UpgradeEquipWindow view {
		get { return ViewComponent as UpgradeEquipWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("TransEquipInfo");
		list.Add ("rUpgradeEquip");
		list.Add ("UpdateMoney");
		list.Add ("RefreshPackItem");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "TransEquipInfo":
			view.setEquipData (body);
			break;
		case "rUpgradeEquip":
			// The body must be a boxed int, the newId that UpgradeEquipProxy sends. A body of any
			// other type makes this unboxing throw.
			view.rUpgradeEquip ((int)body);
			break;
		case "UpdateMoney":
			view.setMoney ();
			break;
		case "RefreshPackItem":
			view.updateMaterial ();
			break;
		}
	}
}
