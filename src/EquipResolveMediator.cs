using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the picked equipment and the resolve reply to EquipResolveWindow. It keeps the base NAME,
/// the name EquipResolveWindow removes it by.
/// </summary>
public class EquipResolveMediator : Mediator
{
	public EquipResolveMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public EquipResolveWindow view {
		get { return ViewComponent as EquipResolveWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("TransEquipInfo");
		list.Add ("r_ResolveEquip");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "TransEquipInfo":
			view.PutIntoLeft (body);
			break;
		case "r_ResolveEquip":
			view.rResolveItem (body);
			break;
		}
	}
}
