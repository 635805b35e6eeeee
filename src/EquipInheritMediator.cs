/*
 * Three notifications map to three window methods; TransEquipInfo is also heard by
 * EquipResolveMediator, so both windows get it when both mediators are registered.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the picked equipment, the equipment lists and the inherit reply to EquipInheritWindow.
/// </summary>
public class EquipInheritMediator : Mediator
{
	public new const string NAME = "EquipInheritMediator";

	public EquipInheritMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public EquipInheritWindow view {
		get { return ViewComponent as EquipInheritWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("TransEquipInfo");
		list.Add ("SendEquipList");
		list.Add ("rEquipInherit");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "TransEquipInfo":
			view.SetImageData (body);
			break;
		case "SendEquipList":
			view.SetNewListData (body);
			break;
		case "rEquipInherit":
			// The body is unboxed with a direct int cast, so it must be a boxed int;
			// EquipInheritProxy sends the reply's itemId here.
			view.rInheritEquip ((int)body);
			break;
		}
	}
}
